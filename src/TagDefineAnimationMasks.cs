/*
 * Reads the animation mask list of a GAF file: a 32-bit count, then for each mask an element atlas
 * id and a timeline id. Both ids are stored as decimal strings in AnimationMasks, and a count of
 * zero adds nothing.
 */
using UnityEngine;
using System.IO;

public class TagDefineAnimationMasks : TagBase
{
    public TagDefineAnimationMasks()
    {
    }

    public override void Read(System.IO.BinaryReader _GAFFileReader, GAFAnimationData _Data)
    {
        uint lAnimationMasksCount = _GAFFileReader.ReadUInt32();

        for (uint i = 0; i < lAnimationMasksCount; i++)
        {
            uint lElementAtlasIdRef = _GAFFileReader.ReadUInt32();
            uint lTimelineIdRef = _GAFFileReader.ReadUInt32();

            _Data.AnimationMasks.Add(new GAFAnimationMaskData(lElementAtlasIdRef.ToString(), lTimelineIdRef.ToString()));
        }
    }
}
