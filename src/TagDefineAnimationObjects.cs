/*
 * Reads the animation object list of a GAF file: a 32-bit count, then for each object an element
 * atlas id and a timeline id. Both ids are stored as decimal strings in AnimationObjects, and a
 * count of zero adds nothing.
 */
using UnityEngine;
using System.IO;

public class TagDefineAnimationObjects : TagBase
{
    public TagDefineAnimationObjects()
    {
    }

    public override void Read(System.IO.BinaryReader _GAFFileReader, GAFAnimationData _Data)
    {
        uint lAnimationObjectsCount = _GAFFileReader.ReadUInt32();

        for (uint i = 0; i < lAnimationObjectsCount; i++)
        {
            uint lElementAtlasIdRef = _GAFFileReader.ReadUInt32();
            uint lTimelineIdRef = _GAFFileReader.ReadUInt32();

            _Data.AnimationObjects.Add(new GAFAnimationObjectData(lElementAtlasIdRef.ToString(), lTimelineIdRef.ToString()));
        }
    }
}
