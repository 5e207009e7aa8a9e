/*
 * Reads named parts: a 32-bit count, then for each part an element atlas id and a name. Each part
 * goes into NamedParts with its id as a decimal string.
 */
using UnityEngine;
using System.IO;

public class TagDefineNamedParts : TagBase
{
    public TagDefineNamedParts()
    {
    }

    public override void Read(System.IO.BinaryReader _GAFFileReader, GAFAnimationData _Data)
    {
        uint lNamePartCount = _GAFFileReader.ReadUInt32();

        for (uint i = 0; i < lNamePartCount; ++i)
        {
            uint lElementAtlasIdRef = _GAFFileReader.ReadUInt32();
            string lName = GAFReader.ReadString(_GAFFileReader);

            _Data.NamedParts.Add( new GAFNamedPartData(lElementAtlasIdRef.ToString(), lName) );
        }
    }
}
