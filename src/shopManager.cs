/*
 * Shows a sprite for the building's level, where level 1 maps to index 0 and level 5 to index 4.
 * The sprite is set at start. It is set again only after an upgrade ends, that is, after
 * upgradingNow has been seen true and then false.
 */
using UnityEngine;

public class shopManager : MonoBehaviour {

	public Build parentBuild;
	public Sprite[] levelSPrites= new Sprite[5];
	public SpriteRenderer myRenderer;
	bool wasUpgrade;

		void Start() {
				myRenderer.sprite = levelSPrites [parentBuild.level - 1];
		}
		void Update () {
				if (parentBuild.upgradingNow)
						wasUpgrade = true;
				if (!parentBuild.upgradingNow && wasUpgrade) {
						myRenderer.sprite = levelSPrites [parentBuild.level - 1];
						wasUpgrade = false;
				}
		}
}
