// The host's part: the game's four scenes, built as the engine's scene files would hold them
// (objects, components and every inspector field the scripts read).
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Builds every scene in code: Register puts one builder per scene into Engine.levels, and each
/// builder starts with Common and then creates and wires that scene's objects and component fields.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Set by Common each time a scene is built and read later by Icon, ShopPanel and the scene
    /// builders, so Common must run before any of them in a scene.
    /// </summary>
    static AudioSource fx;
    static Camera cam;

    public static void Register()
    {
        // Clearing first keeps a second Register call from adding duplicates; the Add order fixes
        // each scene's index: menu 0 (the one Program loads at start), gameplay 1, camp 2,
        // LessonGamePlay 3.
        Engine.levels.Clear();
        Engine.levels.Add(new KeyValuePair<string, Action>("menu", Menu));
        // Both gameplay scenes share one builder; only the lesson version adds the training
        // manager at its end.
        Engine.levels.Add(new KeyValuePair<string, Action>("gameplay", () => Gameplay(false)));
        Engine.levels.Add(new KeyValuePair<string, Action>("camp", Camp));
        Engine.levels.Add(new KeyValuePair<string, Action>("LessonGamePlay", () => Gameplay(true)));
    }

    /// <summary>
    /// Each call makes a new asset object that carries only the given name.
    /// </summary>
    static Sprite Art(string name) { return new Sprite(name); }
    static AudioClip Clip(string name) { return new AudioClip(name); }

    /// <summary>
    /// The position is set before the parent is assigned, and assigning a Unity parent keeps the
    /// world position, so callers pass world coordinates even for children. The object is switched
    /// off last, and GameObject.Find (and so the typed "click NAME") only finds active objects.
    /// </summary>
    static GameObject Obj(string name, float x, float y, float z = 0, GameObject parent = null, bool active = true)
    {
        GameObject g = new GameObject(name);
        g.transform.position = new Vector3(x, y, z);
        if (parent != null) g.transform.parent = parent.transform;
        g.SetActive(active);
        return g;
    }

    /// <summary>
    /// The text object is always created active; callers that need it hidden switch it off
    /// afterwards, as the training hints do.
    /// </summary>
    static TextMesh Text(string name, float x, float y, float z = 0, GameObject parent = null, string text = "")
    {
        TextMesh t = Obj(name, x, y, z, parent).AddComponent<TextMesh>();
        t.text = text;
        return t;
    }

    static GameObject Picture(string name, float x, float y, float z, GameObject parent, string sprite, bool active = true)
    {
        GameObject g = Obj(name, x, y, z, parent, active);
        g.AddComponent<SpriteRenderer>().sprite = Art(sprite);
        return g;
    }

    // A tappable object: a sprite named after it and a box collider.
    static GameObject Button(string name, float x, float y, float z = 0, GameObject parent = null, string tag = "Untagged", float size = 1)
    {
        // The sprite name is the lowercased object name, so "Start" shows "start" and the shop's
        // buy button "0" shows "0"; the collider is size by size, one unit deep.
        GameObject g = Picture(name, x, y, z, parent, name.ToLower());
        g.tag = tag;
        g.AddComponent<BoxCollider>().size = new Vector3(size, size, 1);
        return g;
    }

    // The pressable icon of a button: rest, pressed and off sprites.
    static index Icon(GameObject g, string rest, string other)
    {
        // Reads fx, so this needs Common to have run in the current scene.
        index i = g.AddComponent<index>();
        i.mainIcon = g;
        i.active = true;
        i.audioSource = fx;
        i.clickClip = Clip("click");
        i.indexBase = new indexParametrs[3];
        // Slots 0 and 2 both get the rest sprite and slot 1 the other one; every slot is tinted
        // white.
        string[] icons = { rest, other, rest };
        for (int n = 0; n < 3; n++) i.indexBase[n] = new indexParametrs { icon = Art(icons[n]), renderColor = Color.white };
        return i;
    }

    static void Common()
    {
        // The camera sits at z -10, and every later object is placed between it and the Screen
        // backdrop.
        GameObject camera = Obj("Main Camera", 0, 0, -10);
        cam = camera.AddComponent<Camera>();
        camera.AddComponent<camResize>().orthPrecent = 1;
        GameObject effects = Obj("Effects", 0, 0);
        fx = effects.AddComponent<AudioSource>();
        GameObject music = Obj("Music", 0, 0);
        music.AddComponent<AudioSource>().loop = true;
        // Both audio objects get a SoundOffAwake that knows both sources; the flag is true only on
        // the effects object, so each component can tell which source it sits on.
        foreach (GameObject g in new[] { effects, music })
        {
            SoundOffAwake s = g.AddComponent<SoundOffAwake>();
            s.effectSource = effects;
            s.musicSource = music;
            s.disabledEffectSourceOrMusic = g == effects;
        }
        // At z 100 this 100 by 100 collider lies behind every other object the builders make,
        // which sit at z 0 or nearer the camera.
        GameObject screen = Obj("Screen", 0, 0, 100);
        screen.tag = "screenTrigger";
        screen.AddComponent<BoxCollider>().size = new Vector3(100, 100, 1);
    }

    static void Menu()
    {
        Common();
        // Find works here only because Common has just created the active Music object in this
        // scene.
        PlayAudioPause pause = GameObject.Find("Music").AddComponent<PlayAudioPause>();
        pause.mySource = pause.GetComponent<AudioSource>();
        pause.nextClip = Clip("menu_theme");
        pause.playOnPause = true;
        pause.pause = 2;
        // Size 2 gives Start a 2 by 2 collider, twice the default button.
        GameObject start = Button("Start", 0, 0, 0, null, "Untagged", 2);
        Icon(start, "start", "start_pressed");
        start.AddComponent<inCamp2>();
        Button("Reset", 0, -3).AddComponent<RESTART>();
        Obj("ADS", 0, -7.5f).AddComponent<ADS>();
        // The splash sits at z -5, in front of the Start button at z 0.
        Picture("Splash", 0, 0, -5, null, "splash").AddComponent<disableWithStart>();
    }

    static skill Skill(Build b, string name, string key, int baseCost, string description)
    {
        // Both arrays hold 25 levels, the same count as the per-level tables in the camp and
        // gameplay cores.
        skill s = new skill { Name = name, myBuild = b, myLevelKey = key, icon = Art("icon_" + key), costsTab = new int[25], DescriptionsPerLevel = new string[25] };
        for (int i = 0; i < 25; i++)
        {
            // Cost grows linearly with level: with base 50, level 1 costs 50 and level 25 costs
            // 1250.
            s.costsTab[i] = baseCost * (i + 1);
            // The description is a format string whose {0} becomes the 1-based level, so "Склад
            // {0}" reads "Склад 3" at index 2.
            s.DescriptionsPerLevel[i] = string.Format(description, i + 1);
        }
        return s;
    }

    // A building: level sprites, upgrade costs and times, a timer with its progress bar, three skills.
    static T Building<T>(string name, float x, float y, int baseCost, params string[] skills) where T : Build, new()
    {
        // The building starts on its level-1 sprite, for example "townhall_1".
        GameObject g = Picture(name, x, y, 0, null, name.ToLower() + "_1");
        g.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        T b = g.AddComponent<T>();
        b.EffectAudioSource = g.AddComponent<AudioSource>();
        b.buildName = name;
        b.BuildNameLvl = name;
        b.upgradeCondition = "Нужна ратуша ";
        b.level = 1;
        b.upgradeClip = Clip("upgrade");
        b.clickClip = Clip("click");
        b.brokenSprite = Art(name.ToLower() + "_broken");
        // Five upgrade costs, one per level: base 100 gives 100, 500, 2000, 8000 and 20000; they
        // line up with the five upgrade times and five level sprites.
        b.levelsUpgradeCosts = new[] { baseCost, baseCost * 5, baseCost * 20, baseCost * 80, baseCost * 200 };
        b.upgradesTime = new[] { 10, 30, 150, 400, 600 };
        b.levelsSprites = new Sprite[5];
        for (int i = 0; i < 5; i++) b.levelsSprites[i] = Art(name.ToLower() + "_" + (i + 1));
        // The timer text is a child of the building, and the bar is a child of the timer, so
        // switching the timer object off also takes the bar out of the active hierarchy.
        b.timerMesh = Text(name + "Timer", x, y + 1.4f, -1, g);
        GameObject bar = Picture(name + "Bar", x, y + 1.1f, -1, b.timerMesh.gameObject, "bar");
        bar.transform.localScale = new Vector3(2, 0.2f, 1);
        b.myUpgradeBar = bar.AddComponent<progressBar>();
        b.myUpgradeBar.upOrDown = true;
        // The skills come in groups of four: name, save key, base cost and description format. The
        // length must be a multiple of four, and the third entry of each group must parse as an
        // int or int.Parse throws.
        for (int i = 0; i < skills.Length; i += 4)
            b.mySkills.Add(Skill(b, skills[i], skills[i + 1], int.Parse(skills[i + 2]), skills[i + 3]));
        return b;
    }

    // A shop panel: background collider, three item rows with buy buttons "0".."2", and an exit.
    static T ShopPanel<T>(string button, string name, float x, sceneCORE core, string[] costs) where T : InGameShop, new()
    {
        // The opening button sits on the top row at y 7.2, with its x chosen by the caller.
        T shop = Button(button, x, 7.2f).AddComponent<T>();
        shop.mySource = fx;
        shop.myClip = Clip("click");
        shop.rayCam = cam;
        shop.main_Core = core;
        // The panel starts inactive at z -8; its rows and buttons sit at z -9, nearer the camera.
        GameObject panel = Obj(name + "ShopPanel", 0, 0, -8, null, false);
        shop.Shop_GMO = panel;
        shop.bcgCollider = panel.AddComponent<BoxCollider>();
        shop.bcgCollider.size = new Vector3(10, 16, 1);
        for (int i = 0; i < 3; i++)
        {
            // Rows fall 2.5 apart: y 3, 0.5 and -2.
            float y = 3 - 2.5f * i;
            shop.LogoMeshes[i] = Picture(name + "ShopLogo" + i, -4, y, -9, panel, "blank").GetComponent<SpriteRenderer>();
            shop.NameMeshes[i] = Text(name + "ShopName" + i, -2, y, -9, panel);
            shop.DescrMeshes[i] = Text(name + "ShopDescr" + i, -2, y - 0.6f, -9, panel);
            // costs needs at least three entries, one per row.
            shop.Costmeshes[i] = Text(name + "ShopCost" + i, 2, y, -9, panel, costs[i]);
            // Every panel names its buy buttons "0", "1" and "2", so two open panels would hold
            // duplicate names; the tag is what marks them as buy buttons.
            Button(i.ToString(), 4, y, -9, panel, "buyButton");
        }
        Button(name + "ShopExit", 4, 6.5f, -9, panel, "Exit");
        return shop;
    }

    static void Camp()
    {
        Common();
        // One object carries the camp's cores, and the later wiring passes them around as core, ui
        // and up.
        GameObject cores = Obj("CORES", 0, 0);
        cores.tag = "updating";
        sceneCORE core = cores.AddComponent<sceneCORE>();
        core.needLoadValue = true;
        core.defaultLoadValueCoin = 300;
        core.defaultLoadValueGem = 5;
        // Level n earns n coins per second in this table: level 1 gives 1 and level 25 gives 25.
        for (int i = 0; i < 25; i++) core.coinPerSecondLevelsState[i] = i + 1;
        sceneUiCORE ui = cores.AddComponent<sceneUiCORE>();
        ui.moneyScore = Text("coins", 0, 7.2f);
        dockUi dock = ui.moneyScore.gameObject.AddComponent<dockUi>();
        dock.indentX = -40;
        dock.indentY = 45;
        ui.gemsScore = Text("gems", -1.5f, 7.2f);
        upManager up = cores.AddComponent<upManager>();
        // Five levels, matching the five upgrade costs, times and sprites that Building gives each
        // building.
        up.maxLevel = 5;
        up.inCamp = true;

        Build townhall = Building<Build>("Townhall", 0, 4, 100,
            "Profit", "profitPrecentLevel", "50", "Доход {0}/сек", "Storage", "storageLevel", "80", "Склад {0}", "Guards", "guardsLevel", "120", "Стража {0}");
        townhall.haveUpCondition = false;
        townhall.achiveBuild = true;
        // Five achievement gem rewards and five ids, one per town-hall level.
        townhall.gemsWithAchive = new[] { 0, 1, 2, 3, 5 };
        townhall.achivsId = new[] { "townhall_1", "townhall_2", "townhall_3", "townhall_4", "townhall_5" };
        up.mainBuild = townhall;
        // The smoke holder is a child of the town hall; its effect picture starts inactive, and
        // myMinLevel is set to 2.
        buildParticles smoke = Obj("TownhallSmoke", 0, 5, -0.5f, townhall.gameObject).AddComponent<buildParticles>();
        smoke.myParent = townhall;
        smoke.myMinLevel = 2;
        smoke.onAfterLevel = true;
        smoke.particleObject = Picture("TownhallSmokeFx", 0, 5, -0.5f, smoke.gameObject, "smoke", false);

        // As a child of the town hall's timer text, the speed-up button goes hidden with that
        // timer.
        GameObject speedUp = Button("SpeedUp", 1.6f, 5.4f, -1, townhall.timerMesh.gameObject, "Untagged", 0.6f);
        buildUpMenu speed = speedUp.AddComponent<buildUpMenu>();
        speed.myBuild = townhall;
        speed.mainCam = cam;
        speed.globalCore = core;
        speed.gemsValUpPerMinute = 1;
        // The confirm window starts inactive, with its texts at z -7 and its buttons nearer at
        // -7.5.
        speed.asseptionWindow = Obj("SpeedWindow", 0, 0, -7, null, false);
        speed.gemvalText = Text("SpeedGems", 0, 0.5f, -7, speed.asseptionWindow);
        speed.timerMesh = Text("SpeedTimer", 0, 1.2f, -7, speed.asseptionWindow);
        Button("SpeedYes", -1.5f, -1, -7.5f, speed.asseptionWindow, "yesButton");
        Button("SpeedExit", 1.5f, -1, -7.5f, speed.asseptionWindow, "Exit");

        inMine mine = Building<inMine>("Mine", -3, 1.5f, 150,
            "Damage", "damageLevel", "40", "Урон {0}", "Crit", "critLevel", "60", "Крит {0}", "Luck", "luckLevel", "90", "Удача {0}");
        // With no parent, the enter button sits at world (-3, -0.2), just below the mine at (-3,
        // 1.5).
        mine.anotherUiElement = Button("MineEnter", -3, -0.2f, -1, null, "Untagged", 0.8f);
        mine.anotherUiElement.AddComponent<InMine2>();
        // The enter button is switched off only after InMine2 is added, so it exists, already
        // wired, but hidden at scene start.
        mine.anotherUiElement.SetActive(false);

        Build shop = Building<Build>("Shop", 3, 1.5f, 200,
            "Trade", "tradeLevel", "70", "Торговля {0}", "Prices", "pricesLevel", "90", "Цены {0}", "Stock", "stockLevel", "110", "Запас {0}");
        shopManager sign = Picture("ShopSign", 3, 2.8f, -0.5f, shop.gameObject, "sign_1").AddComponent<shopManager>();
        sign.parentBuild = shop;
        sign.myRenderer = sign.GetComponent<SpriteRenderer>();
        // Five sign sprites, one per shop level, "sign_1" to "sign_5".
        for (int i = 0; i < 5; i++) sign.levelSPrites[i] = Art("sign_" + (i + 1));
        GameObject glow = Picture("ShopGlow", 3, 1.5f, -0.2f, shop.gameObject, "glow");

        GameObject buyWindow = Obj("BuyWindow", 0, 0);
        AcceptionWindow accept = buyWindow.AddComponent<AcceptionWindow>();
        accept.rayCam = cam;
        accept.AudioS = fx;
        // The buy panel is an inactive child of the window object, which itself stays active.
        accept.windowObject = Obj("BuyPanel", 0, 0, -7, buyWindow, false);
        // The lock sits at the shop's own x and y but at z -1, nearer the camera, with the same 2
        // by 2 collider, so it covers the shop building.
        notBuyedBuild shopLock = Obj("ShopLock", 3, 1.5f, -1).AddComponent<notBuyedBuild>();
        shopLock.gameObject.AddComponent<BoxCollider>().size = new Vector3(2, 2, 1);
        shopLock.myBuild = shop;
        shopLock.byWindow = accept;
        shopLock.core = core;
        // Set to 200, the same base cost the Shop building was given.
        shopLock.priceBuild = 200;
        shopLock.upTime = 5;
        shopLock.notBuySprite = Art("shop_locked");
        // Includes the shop's timer text, and the bar is that text's child.
        shopLock.offObject = new[] { sign.gameObject, shop.timerMesh.gameObject, glow };
        shopLock.FontWidthSize = 24;
        shopLock.name = "Магазин";
        shopLock.descr = "Продаёт артефакты за самоцветы";
        shopLock.skills = "Торговля, Цены, Запас";
        shopLock.AudioS = fx;
        shopLock.nameMesh = Text("BuyName", 0, 2, -7.5f, accept.windowObject);
        shopLock.descriptionMesh = Text("BuyDescr", 0, 1, -7.5f, accept.windowObject);
        shopLock.skillMesh = Text("BuySkills", 0, 0, -7.5f, accept.windowObject);
        Button("BuyYes", -1.5f, -1.5f, -7.5f, accept.windowObject, "YES");
        Button("BuyExit", 1.5f, -1.5f, -7.5f, accept.windowObject, "Exit");

        // The scroll starts inactive at y -4 and z -2, and the UI core keeps it as mainScroll.
        GameObject scroll = Obj("Scroll", 0, -4, -2, null, false);
        scrollElement element = scroll.AddComponent<scrollElement>();
        scroll.AddComponent<Animation>();
        element.EffectAudioSource = scroll.AddComponent<AudioSource>();
        element.decomposeAnimationName = "scroll_open";
        element.hideAnimationName = "scroll_hide";
        // scrollElement and skillUpMeneger point at each other, and the manager checks the town
        // hall.
        skillUpMeneger cells = scroll.AddComponent<skillUpMeneger>();
        cells.scroll = element;
        cells.checkBuild = townhall;
        element.skillUpM = cells;
        ui.mainScroll = scroll;
        element.BuildNameLabel = Text("BuildName", -1, -1.4f, -3, scroll);
        element.BuilUpgradeCostLabel = Text("BuildCost", 2, -1.4f, -3, scroll);
        element.conditionLabel = Text("Condition", 0, -6.1f, -3, scroll);
        element.darkButton = Picture("ScrollDark", 0, -6.9f, -3.5f, scroll, "dark", false);
        scrollExitButton exit = Button("ScrollExit", 4.2f, -1.4f, -3, scroll).AddComponent<scrollExitButton>();
        exit.myParentElement = element;
        exit.ui = ui;

        GameObject convert = Obj("Convert", 0, -4, -6, null, false);
        skillBuyButton[] buttons = new skillBuyButton[4];
        for (int i = 0; i < 4; i++)
        {
            bool cell = i < 3;
            // The three skill rows sit at y -2.5, -3.7 and -4.9, and the upgrade button (i = 3)
            // sits lower at -6.9.
            float y = cell ? -2.5f - 1.2f * i : -6.9f;
            // Skill rows get their own holder under the scroll; the upgrade button hangs straight
            // off the scroll.
            GameObject holder = cell ? Obj("Skill" + (i + 1), -1, y, -3, scroll) : scroll;
            GameObject button = Button(cell ? "Buy" + (i + 1) : "BuildUp", cell ? 4 : 0, y, -3, holder);
            // Names become sprite names, for example "buy1" and "buy1_pressed", or "buildup" and
            // "buildup_pressed".
            Icon(button, button.name.ToLower(), button.name.ToLower() + "_pressed");
            skillBuyButton buy = button.AddComponent<skillBuyButton>();
            buttons[i] = buy;
            buy.myId = i;
            buy.skillUp = cell;
            buy.myScrollElement = element;
            buy.EffectAudioSource = fx;
            buy.buyClip = Clip("buy");
            buy.notBuyClip = Clip("no_money");
            buy.donateBoard = convert;
            // Same rate as the converter's coinPerGem below.
            buy.coinPerGems = 5000;
            buy.darkButton = Picture(cell ? "Dark" + (i + 1) : "BuildUpDark", cell ? 4 : 0, y, -3.5f, holder, "dark", false);
            if (!cell)
            {
                buy.buildUpText = Text("BuildUpText", 0, y, -3.2f, scroll, "Улучшить");
                // This relies on loop order: skillsInScroll[0] was filled when i was 0, before i
                // reaches 3.
                buy.myParentElement = element.skillsInScroll[0];
                // The upgrade button gets no SkillElement, so the rest of the loop body only
                // builds skill rows.
                continue;
            }
            SkillElement skillCell = holder.AddComponent<SkillElement>();
            skillCell.scillIcon = Picture("SkillIcon" + (i + 1), -4, y, -3, holder, "blank").GetComponent<SpriteRenderer>();
            skillCell.LabelName = Text("SkillName" + (i + 1), -1.5f, y, -3, holder);
            skillCell.LabelCost = Text("SkillCost" + (i + 1), 2.5f, y, -3, holder);
            skillCell.upBuildText = Text("UpBuild" + (i + 1), 2.5f, y - 0.4f, -3, holder, "Улучшите здание").gameObject;
            skillCell.symbolsCountName = 20;
            skillCell.symbolsCountDescription = 20;
            element.skillsInScroll[i] = skillCell;
            element.scillsElement[i] = holder;
            buy.myParentElement = skillCell;
        }
        cells.sell1 = element.scillsElement[0];
        cells.sell2 = element.scillsElement[1];
        cells.sell3 = element.scillsElement[2];

        coinTranslate translate = convert.AddComponent<coinTranslate>();
        translate.coinPerGem = 5000;
        translate.mainCamera = cam;
        // The explicit bounds match the line's 4 by 0.6 collider and its position, so they run
        // from x -2 to 2.
        translate.allLine = Picture("ConvertLine", 0, -4, -6, convert, "line");
        translate.allLine.AddComponent<BoxCollider>().size = new Vector3(4, 0.6f, 1);
        translate.allLine.renderer.bounds = new Bounds(new Vector3(0, -4, -6), new Vector3(4, 0.6f, 0));
        // The runner starts at x -2, the line's left end.
        translate.runer = Picture("ConvertRunner", -2, -4, -6.5f, convert, "runner");
        translate.buyButton = Button("ConvertBuy", 0, -5.5f, -6, convert);
        translate.translateTextMesh = Text("ConvertText", 0, -3, -6, convert);

        // The gem shop's button is at x 1 on the top row.
        activeBuildButton gemShop = ShopPanel<activeBuildButton>("PlusGems", "Gem", 1, core, new[] { "99", "199", "499" });
        gemShop.MyType = InGameShop.types.gems;
        // The gem shop points at itself; the art shop below points at the gem shop too.
        gemShop.shop = gemShop;
        string[] gemNames = { "Горсть самоцветов", "Мешок самоцветов", "Сундук самоцветов" };
        for (int i = 0; i < 3; i++)
            gemShop.items[i] = new ShopItemGem { name = gemNames[i], description = "+" + (10 << i) + " самоцветов", cost = 99 + 100 * i, gemsVal = 10 << i, sprite = Art("gems_" + i) };
        InGameShop artShop = ShopPanel<InGameShop>("ArtShop", "Art", 2.5f, core, new[] { "3", "5", "8" });
        artShop.MyType = InGameShop.types.artefacts;
        artShop.shop = gemShop;
        // The artefact ids are the same strings the gameplay scene gives its Artefact components.
        string[] artIds = { "artStrength", "artAuto", "artCrit" }, artNames = { "Сила", "Автоудар", "Крит" };
        for (int i = 0; i < 3; i++)
            artShop.itemsart[i] = new ShopItemArtefact { name = artNames[i], description = "Артефакт для шахты", cost = new[] { 3, 5, 8 }[i], artefactId = artIds[i], sprite = Art(artIds[i]) };
        // Every skill button, the converter and the speed-up window share the one gem shop.
        foreach (skillBuyButton buy in buttons) buy.plusGemButton = gemShop.gameObject;
        translate.shop = gemShop;
        speed.plusGemButton = gemShop;

        GameObject settings = Obj("SettingsPanel", 0, 0, -8, null, false);
        // One pass makes the top-row button that opens the panel (newStay true), and the other the
        // close button inside the inactive panel (newStay false).
        foreach (bool open in new[] { true, false })
        {
            GameObject button = open ? Button("SettingsButton", 4.2f, 7.2f) : Button("SettingsClose", 4.2f, 6, -9, settings);
            Icon(button, button.name.ToLower(), button.name.ToLower() + "_pressed");
            ScrollActionButton action = button.AddComponent<ScrollActionButton>();
            action.AnotherGUIElement = settings;
            action.newStay = open;
            action.AudioS = fx;
        }
        foreach (bool effects in new[] { true, false })
        {
            offSound sound = Button(effects ? "SoundFx" : "SoundMusic", effects ? -2 : 0, 2, -9, settings).AddComponent<offSound>();
            // Find works because Common created both audio objects active in this scene.
            sound.effectSource = GameObject.Find("Effects");
            sound.musicSource = GameObject.Find("Music");
            // True for the effects button at x -2; false for the music button at x 0.
            sound.disabledEffectSourceOrMusic = effects;
            sound.myRender = sound.GetComponent<SpriteRenderer>();
        }
        GameObject vibration = Button("Vibration", 2, 2, -9, settings);
        // Here the icon's rest and other sprites are the "on" and "off" pictures.
        index vibrationIcon = Icon(vibration, "vibration_on", "vibration_off");
        vibration.AddComponent<offVibration>().myIndex = vibrationIcon;
        Button("ClearSaves", -2, 0, -9, settings).AddComponent<clearSavesButton>();
        Button("Leaderboard", 0, 0, -9, settings).AddComponent<leaderBoard>();

        actionButton toMine = Button("ToMine", -4, -7.6f).AddComponent<actionButton>();
        // Index 1 is the "gameplay" entry in Register's order.
        toMine.nextLevel = 1;
        toMine.hoverColor = new Color(0.8f, 0.8f, 0.8f);
        toMine.EffectAudioSource = fx;
        toMine.enterMineClip = Clip("enter_mine");
        Picture("Hint", 0, -7.6f, 0, null, "hint").AddComponent<DisabledOnStart>();
        Obj("Flash", 0, 0, -1).AddComponent<disableOnDisable>();
    }

    static void Gameplay(bool lesson)
    {
        Common();
        GameObject cores = Obj("CORES", 0, 0);
        playCORE play = cores.AddComponent<playCORE>();
        pickerCORE pick = cores.AddComponent<pickerCORE>();
        // Damage equals the level: pickerCORE reads damagePerLevel[damageLevel - 1], so the
        // default saved level 1 gives 1, and a crit at pickerKritK 3 turns it into 3.
        for (int i = 0; i < 25; i++) pick.damagePerLevel[i] = i + 1;
        pick.pickerKritK = 3;
        // pickerCORE.takeGems compares Random.Range(0, 100) to this, so 50 of the 100 possible
        // ints give gems.
        pick.gemsPrecent = 50;
        pick.artefactPrecent = 10;
        playScrollUi scrollUi = cores.AddComponent<playScrollUi>();
        scrollUi.stoneName = Text("StoneName", 0, 6);
        string[] labels = { "StoneCost", "Цена: ", "StoneHealth", "Прочность: ", "StoneDef", "Защита: ", "PickDamage", "Урон: ", "PickCrit", "Крит x" };
        // The labels come in pairs, the object name then its prefix. Entries below index 6 go to
        // the first column at x -3 with y 5, 4 and 3; the remaining ones go to the second column
        // at x 3, and i % 6 starts them again at y 5 and 4.
        for (int i = 0; i < labels.Length; i += 2)
        {
            scrollText t = new scrollText { mainString = labels[i + 1], myTextMesh = Text(labels[i], i < 6 ? -3 : 3, 5 - 0.5f * (i % 6)) };
            (i < 6 ? scrollUi.firstColumn : scrollUi.secondColumn).Add(t);
        }
        mainUi money = cores.AddComponent<mainUi>();
        money.coinValue = Text("coins", -4, 7.2f);
        money.gemsValue = Text("gems", -1.5f, 7.2f);

        // The stone starts on "granite", the sprite of the first entry in the stone list below.
        GameObject stone = Picture("Stone", 0, 0, 0, null, "granite");
        stone.tag = "KamenObj";
        stone.AddComponent<BoxCollider>().size = new Vector3(3, 3, 1);
        stone.AddComponent<ParticleEmitter>();
        stone.AddComponent<offEmitDelay>();
        GemScript gem = stone.AddComponent<GemScript>();
        gem.EffectAudioSource = stone.AddComponent<AudioSource>();
        gem.gemRender = stone.GetComponent<SpriteRenderer>();
        gem.crashStoneClip = Clip("crash");
        for (int i = 0; i < 5; i++) gem.strikeClips[i] = Clip("strike_" + i);
        gem.minX = gem.minY = -0.05f;
        gem.maxX = gem.maxY = 0.05f;
        gem.artefactTime = 20;
        foreach (string anim in new[] { "GemAnim", "DustAnim" })
        {
            GameObject g = Picture(anim, 0, 0, -0.5f, stone, anim.ToLower(), false);
            g.AddComponent<gemTakeAnim>().myAnimComponent = g.AddComponent<Animation>();
            // The first picture becomes the gem animation and the second the dust animation; both
            // start inactive.
            if (anim == "GemAnim") gem.gemAnimation = g; else gem.dustAnimation = g;
        }
        pick.gem = gem;

        gemManager stones = Obj("Stones", 0, -2).AddComponent<gemManager>();
        stones.loadUnlockId = true;
        stones.currentGem = gem;
        stones.rockNum = Text("RockNum", 0, -2, 0, stones.gameObject);
        gem.myManager = stones;
        string[] names = { "Granite", "Basalt", "Marble" };
        // Each row holds one stone's health, cost and defence: Granite has 10, 5 and 0, and Marble
        // has 100, 80 and 3.
        int[,] values = { { 10, 5, 0 }, { 30, 20, 1 }, { 100, 80, 3 } };
        for (int i = 0; i < 3; i++)
            stones.gems.Add(new gemParametrs { stoneName = names[i], stoneSprite = Art(names[i].ToLower()), stoneHealth = values[i, 0], stoneCost = values[i, 1], stoneDef = values[i, 2], stoneId = i, gemsInStone = i + 1 });
        foreach (int shift in new[] { -1, 1 })
        {
            // Shift -1 makes ArrowLeft at x -3.5; shift 1 makes ArrowRight at x 3.5.
            ArrowU arrow = Button(shift < 0 ? "ArrowLeft" : "ArrowRight", 3.5f * shift, 0).AddComponent<ArrowU>();
            arrow.shiftId = shift;
            arrow.gemsManager = stones;
            arrow.EffectAudioSource = fx;
            arrow.clickClip = Clip("arrow");
        }
        gem.stoneBrokeUI = Obj("Stars", 0, 2.5f).AddComponent<stoneBreakUI>();
        // The three stars sit at x -1, 0 and 1 and start inactive.
        for (int i = 0; i < 3; i++) gem.stoneBrokeUI.stars[i] = Picture("Star" + (i + 1), i - 1, 2.5f, 0, gem.stoneBrokeUI.gameObject, "star", false);
        GameObject health = Picture("HealthBar", 0, -1.8f, 0, null, "bar");
        health.transform.localScale = new Vector3(3, 0.2f, 1);
        gem.healthBar = health.AddComponent<progressBar>();
        gem.healthBar.upOrDown = true;

        critPoint crit = Obj("CritPoint", 0, 0, -1).AddComponent<critPoint>();
        crit.elipsA = 1;
        crit.elipsB = 0.5f;
        crit.minTimeIntervals = new float[25];
        crit.maxTimeIntervals = new float[25];
        for (int i = 0; i < 25; i++)
        {
            // The intervals shrink per level: index 0 spans 3 to 5 seconds, and index 24 spans 0.6
            // to 1.4.
            crit.minTimeIntervals[i] = 3 - 0.1f * i;
            crit.maxTimeIntervals[i] = 5 - 0.15f * i;
        }
        crit.critObject = Engine.Prefab("Crit");
        crit.critObject.AddComponent<SpriteRenderer>().sprite = Art("crit");
        crit.critObject.AddComponent<BoxCollider>().size = new Vector3(0.6f, 0.6f, 1);
        crit.critObject.AddComponent<critObject>().lifeTime = 1;
        pick.critCore = crit;
        damagePoint damage = Obj("DamagePoint", 0, 1.5f, -2).AddComponent<damagePoint>();
        damage.rndX = new[] { -1f, 1f };
        damage.rndY = new[] { 0f, 0.5f };
        damage.damagePrefab = Engine.Prefab("DamageText");
        damage.damagePrefab.AddComponent<TextMesh>();
        // With lifeTime 1, DamagePrefab switches a shown number off once more than one second of
        // fixed steps has passed; taps that aren't auto strikes show a number through
        // pickerCORE.takeDamage.
        damage.damagePrefab.AddComponent<DamagePrefab>().lifeTime = 1;
        pick.dmgPoint = damage;

        // These texts and pictures are shared by all three artefacts, and each Artefact receives
        // the same objects.
        TextMesh artName = Text("ArtName", 0, -6.2f), artValue = Text("ArtValue", 0, -6.7f);
        GameObject artIcon = Picture("ArtIcon", 0, -3.8f, 0, null, "blank"), artAnim = Picture("ArtAnim", 0, -3.8f, -0.5f, null, "art_anim", false);
        GameObject effect = Obj("ArtEffect", 0, 0, -3, null, false);
        // Alpha rises from 0 to 1 over the first half-second.
        effect.AddComponent<SpriteGroupAlphaCurve>().curve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.5f, 1));
        Picture("ArtGlow", 0, 0, -3, effect, "glow");
        string[] artNames = { "ArtStrength", "ArtAuto", "ArtCrit" }, artIds = { "artStrength", "artAuto", "artCrit" }, titles = { "Сила", "Автоудар", "Крит" };
        Artefact[] artefacts = new Artefact[3];
        for (int i = 0; i < 3; i++)
        {
            // The three artefact buttons sit at x -3, 0 and 3 on y -5.
            GameObject g = Button(artNames[i], 3 * i - 3, -5);
            Artefact a = artefacts[i] = g.AddComponent<Artefact>();
            // Casting the loop index makes the enum order match the order of artNames.
            a.myType = (Artefact.artefactTypes)i;
            // Each artefact gets the same array, which the loop keeps filling, so all three
            // entries are set once the loop ends.
            a.artefacts = artefacts;
            a.ASource = fx;
            a.name = titles[i];
            a.myId = artIds[i];
            a.buffTime = 10;
            a.newFactor = 2;
            a.critCore = crit;
            a.nameMesh = artName;
            a.valueMesh = artValue;
            // Each artefact shows its off picture at first; its on picture and sparks start
            // inactive.
            a.offSprite = Picture(artNames[i] + "Off", 3 * i - 3, -5, -0.5f, g, artIds[i] + "_off");
            a.onSprite = Picture(artNames[i] + "On", 3 * i - 3, -5, -0.5f, g, artIds[i] + "_on", false);
            a.particles = Picture(artNames[i] + "Fx", 3 * i - 3, -5, -0.6f, g, "sparks", false);
            a.anim = artAnim;
            a.spriteComponent = artIcon.GetComponent<SpriteRenderer>();
            a.mySprite = Art(artIds[i]);
            a.effect = effect;
        }
        gem.artefacts = artefacts;

        AchiveScript achive = Obj("Achievements", 0, 0).AddComponent<AchiveScript>();
        achive.gemCs = gem;
        achive.playCs = play;
        // Three tiers per achievement kind, with one id per tier below.
        achive.clicksPerLevel = new[] { 10, 50, 200 };
        achive.thStarsPerLevel = new[] { 1, 3, 9 };
        achive.profitPerLevel = new[] { 5, 20, 100 };
        achive.stonesPerLevel = new[] { 3, 10, 30 };
        // The chained assignment gives all four reward fields the very same int[] {1, 2, 3}.
        achive.clicksPerLevelG = achive.thStarsPerLevelG = achive.profitPerLevelG = achive.stonesPerLevelG = new[] { 1, 2, 3 };
        achive.clickAchivmentsId = new[] { "clicks_1", "clicks_2", "clicks_3" };
        achive.starskAchivmentsId = new[] { "stars_1", "stars_2", "stars_3" };
        achive.profitAchivmentsId = new[] { "profit_1", "profit_2", "profit_3" };
        achive.stonesAchivmentsId = new[] { "stones_1", "stones_2", "stones_3" };
        gem.achivManager = achive;
        play.achivManager = achive;

        InCamp toCamp = Button("ToCamp", -4, 6).AddComponent<InCamp>();
        toCamp.EffectAudioSourse = fx;
        toCamp.MyClip = Clip("click");
        // The robo clicker starts inactive and strikes the same stone as the player.
        roboClicker robo = Obj("RoboClicker", 0, 0, 0, null, false).AddComponent<roboClicker>();
        robo.script = gem;
        // The plain gameplay scene stops here; only the lesson scene gets the training manager.
        if (!lesson) return;
        trainingManager training = Obj("Training", 0, 0).AddComponent<trainingManager>();
        string[] hints = { "Бей по камню", "Крит: жми на искру", "Камень разбит!", "Звёзды за скорость", "Стрелки меняют камень", "Артефакты усиливают", "Лагерь ждёт", "Обучение пройдено" };
        // Text creates each hint active, so the next loop switches all eight off before play
        // starts.
        for (int i = 0; i < 8; i++) training.hints[i] = Text("Hint" + i, 0, 3.5f, -4, training.gameObject, hints[i]).gameObject;
        foreach (GameObject hint in training.hints) hint.SetActive(false);
        gem.trmng = training;
    }
}
