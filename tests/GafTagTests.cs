/*
 * Checks that GAF tag readers turn hand-written byte streams into GAFAnimationData. String writes
 * the length-prefixed UTF-8 form these readers take, a ushort byte count followed by the bytes.
 * ReadAll runs the given tags in order over one shared reader and asserts that together they stop
 * exactly at the end of the stream, so a reader that takes too few or too many bytes fails.
 */
using System.IO;
using System.Text;
using Xunit;

public class GafTagTests
{
    static void String(BinaryWriter w, string s)
    {
        byte[] bytes = Encoding.UTF8.GetBytes(s);
        w.Write((ushort)bytes.Length);
        w.Write(bytes);
    }

    static GAFAnimationData ReadAll(MemoryStream stream, params TagBase[] tags)
    {
        GAFAnimationData data = new GAFAnimationData();
        stream.Position = 0;
        BinaryReader reader = new BinaryReader(stream);
        // Each tag starts reading where the previous one stopped, so one wrong length shifts every
        // later field.
        foreach (TagBase tag in tags) tag.Read(reader, data);
        Assert.Equal(stream.Length, stream.Position);
        return data;
    }

    [Fact]
    public void TagsThatReadDataFillTheAnimationDataAndConsumeExactlyTheirBytes()
    {
        MemoryStream stream = new MemoryStream();
        BinaryWriter w = new BinaryWriter(stream);
        // Atlas: scale, one collection (csf 2, one texture), one element.
        w.Write(1.5f); w.Write((byte)1); w.Write(2u); w.Write((byte)1); String(w, "atlas.png"); w.Write(0.5f);
        // One element, written as x, y, pivot x, pivot y, rotation, scale x, scale y, id and atlas
        // id. The checks show x keeps its fraction 10.9 and the atlas id 3 is turned into a
        // string.
        w.Write(1u); w.Write(10.9f); w.Write(20f); w.Write(1f); w.Write(2f); w.Write(45f); w.Write(3.7f); w.Write(1f); w.Write(7u); w.Write(3u);
        // Masks, objects, named parts, sequences.
        w.Write(1u); w.Write(4u); w.Write(5u);
        // Two objects of two uints each. The first of each pair, 6 and 8, becomes the atlas
        // element id as a string.
        w.Write(2u); w.Write(6u); w.Write(7u); w.Write(8u); w.Write(9u);
        w.Write(1u); w.Write(11u); String(w, "pick");
        // Frame numbers are written as ushorts and read back as uints, so 65535 arrives intact as
        // the end frame.
        w.Write(1u); String(w, "swing"); w.Write((ushort)2); w.Write((ushort)65535);

        GAFAnimationData data = ReadAll(stream, new TagDefineAtlas(), new TagDefineAtlas2(), new TagDefineStage(), new TagDefineTextFields(),
            new TagDefineAnimationMasks(), new TagDefineAnimationObjects(), new TagDefineNamedParts(), new TagDefineSequences());

        GAFAtlasData atlas = Assert.Single(data.TextureAtlases);
        Assert.Equal(1.5f, atlas.Scale);
        Assert.Equal(new[] { "atlas.png" }, atlas.Textures[0].Files);
        Assert.Equal(2, atlas.Textures[0].CsfScale);
        GAFAtlasElementData element = Assert.Single(atlas.Elements);
        Assert.Equal(new[] { 10.9f, 20f, 1f, 2f, 3.7f, 1f, 45f }, new[] { element.X, element.Y, element.PivotX, element.PivotY, element.ScaleX, element.ScaleY, element.Rotation });
        Assert.Equal(7, element.Id);
        Assert.Equal("3", element.AtlasId);
        Assert.Equal("5", Assert.Single(data.AnimationMasks).TimelineId);
        Assert.Equal(new[] { "6", "8" }, data.AnimationObjects.ConvertAll(o => o.AtlasElementId));
        Assert.Equal("pick", Assert.Single(data.NamedParts).Name);
        GAFAnimationSequenceData sequence = Assert.Single(data.AnimationSequences);
        Assert.Equal(("swing", 2u, 65535u), (sequence.Name, sequence.StartFrame, sequence.EndFrame));
    }

    [Fact]
    public void EndTagAddsADefaultSequenceOverAllFrames()
    {
        GAFAnimationData data = new GAFAnimationData { FramesCount = 40 };
        // The end tag takes nothing from an empty stream and adds a Default sequence from frame 1
        // to FramesCount, here 40.
        new TagDefineEnd().Read(new BinaryReader(new MemoryStream()), data);
        GAFAnimationSequenceData sequence = Assert.Single(data.AnimationSequences);
        Assert.Equal(("Default", 1u, 40u), (sequence.Name, sequence.StartFrame, sequence.EndFrame));
    }
}
