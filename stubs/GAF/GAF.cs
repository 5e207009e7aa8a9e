// Stand-in for the GAF animation runtime: the tag base, the reader helpers and the data classes that
// the game's TagDefine* readers fill. The data classes only hold what they are given.
using System.Collections.Generic;
using System.IO;
using System.Text;
using UnityEngine;

public abstract class TagBase
{
    public enum TagType
    {
        TagEnd,
        TagDefineAtlas,
        TagDefineAtlas2,
        TagDefineAnimationMasks,
        TagDefineAnimationObjects,
        TagDefineNamedParts,
        TagDefineSequences,
        TagDefineStage,
        TagDefineTextFields
    }

    public abstract void Read(BinaryReader _GAFFileReader, GAFAnimationData _Data);
}

public static class GAFReader
{
    // A ushort length, then that many UTF-8 bytes.
    public static string ReadString(BinaryReader reader)
    {
        ushort length = reader.ReadUInt16();
        return Encoding.UTF8.GetString(reader.ReadBytes(length));
    }

    public static Vector2 ReadVector2(BinaryReader reader)
    {
        float x = reader.ReadSingle();
        return new Vector2(x, reader.ReadSingle());
    }
}

public class GAFAnimationData
{
    public uint FramesCount;
    public List<GAFAtlasData> TextureAtlases = new List<GAFAtlasData>();
    public List<GAFAnimationMaskData> AnimationMasks = new List<GAFAnimationMaskData>();
    public List<GAFAnimationObjectData> AnimationObjects = new List<GAFAnimationObjectData>();
    public List<GAFNamedPartData> NamedParts = new List<GAFNamedPartData>();
    public List<GAFAnimationSequenceData> AnimationSequences = new List<GAFAnimationSequenceData>();
}

public class GAFTexturesData
{
    public readonly string[] Files;
    public readonly float[] Scales;
    public readonly int CsfScale;
    public GAFTexturesData(string[] files, float[] scales, int csfScale) { Files = files; Scales = scales; CsfScale = csfScale; }
}

public class GAFAtlasElementData
{
    public readonly string AtlasId;
    public readonly float X, Y, PivotX, PivotY, ScaleX, ScaleY, Rotation;
    public readonly int Id;

    public GAFAtlasElementData(string atlasId, float x, float y, float pivotX, float pivotY, float scaleX, float scaleY, int id, float rotation)
    {
        AtlasId = atlasId; X = x; Y = y; PivotX = pivotX; PivotY = pivotY; ScaleX = scaleX; ScaleY = scaleY; Id = id; Rotation = rotation;
    }
}

public class GAFAtlasData
{
    public readonly float Scale;
    public readonly GAFAtlasElementData[] Elements;
    public readonly GAFTexturesData[] Textures;
    public GAFAtlasData(float scale, GAFAtlasElementData[] elements, GAFTexturesData[] textures) { Scale = scale; Elements = elements; Textures = textures; }
}

public class GAFAnimationMaskData
{
    public readonly string AtlasElementId, TimelineId;
    public GAFAnimationMaskData(string atlasElementId, string timelineId) { AtlasElementId = atlasElementId; TimelineId = timelineId; }
}

public class GAFAnimationObjectData
{
    public readonly string AtlasElementId, TimelineId;
    public GAFAnimationObjectData(string atlasElementId, string timelineId) { AtlasElementId = atlasElementId; TimelineId = timelineId; }
}

public class GAFNamedPartData
{
    public readonly string AtlasElementId, Name;
    public GAFNamedPartData(string atlasElementId, string name) { AtlasElementId = atlasElementId; Name = name; }
}

public class GAFAnimationSequenceData
{
    public readonly string Name;
    public readonly uint StartFrame, EndFrame;
    public GAFAnimationSequenceData(string name, uint startFrame, uint endFrame) { Name = name; StartFrame = startFrame; EndFrame = endFrame; }
}
