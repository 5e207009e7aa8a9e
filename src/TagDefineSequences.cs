/*
 * Reads named frame ranges: a 32-bit count, then for each sequence a name and 16-bit start and end
 * frames. Frames above 65535 therefore cannot be expressed, and each range is added to
 * AnimationSequences.
 */
using UnityEngine;
using System.IO;

public class TagDefineSequences : TagBase
{
    public TagDefineSequences()
    {
    }

    public override void Read(System.IO.BinaryReader _GAFFileReader, GAFAnimationData _Data)
    {
        uint lSequenceCount = _GAFFileReader.ReadUInt32();

        for (uint i = 0; i < lSequenceCount; ++i)
        {
            string lSequenceName = GAFReader.ReadString(_GAFFileReader);
            ushort lStartFrameNo = _GAFFileReader.ReadUInt16();
            ushort lEndFrameNo = _GAFFileReader.ReadUInt16();

            _Data.AnimationSequences.Add(new GAFAnimationSequenceData(lSequenceName, lStartFrameNo, lEndFrameNo));
        }
    }
}
