/*
 * Adds a "Default" sequence from frame 1 to FramesCount, e.g. frames 1 to 40 for 40 frames;
 * FramesCount must already be set when this runs.
 */
using UnityEngine;
using System.IO;

public class TagDefineEnd : TagBase
{
    public TagDefineEnd()
    {
    }

    public override void Read(System.IO.BinaryReader _GAFFileReader, GAFAnimationData _Data)
    {
        _Data.AnimationSequences.Add(new GAFAnimationSequenceData("Default", 1, _Data.FramesCount));
    }
}
