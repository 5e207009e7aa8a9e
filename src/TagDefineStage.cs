/*
 * Read takes no bytes for this tag and leaves the animation data unchanged.
 */
using UnityEngine;
using System.IO;

public class TagDefineStage : TagBase
{
    public TagDefineStage()
    {
    }

    public override void Read(System.IO.BinaryReader _GAFFileReader, GAFAnimationData _Data)
    {
    }
}
