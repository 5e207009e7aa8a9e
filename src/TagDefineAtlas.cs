/*
 * Reads one texture atlas definition and appends it to TextureAtlases. The reads must stay in this
 * order, since each value is taken straight from the stream: the atlas scale, then the texture
 * collections, then the element records.
 */
using UnityEngine;
using System.Collections.Generic;
using System.IO;

public class TagDefineAtlas : TagBase
{
    public TagDefineAtlas()
    {
    }

    public override void Read(System.IO.BinaryReader _GAFFileReader, GAFAnimationData _Data)
    {
        float lScale = _GAFFileReader.ReadSingle();

        List<GAFTexturesData> lTexturesCollection = new List<GAFTexturesData>();
        // The collection count and each texture count are single bytes, so each holds at most 255
        // entries.
        byte lTexturesCollectionCount = _GAFFileReader.ReadByte();
        for (int i = 0; i < lTexturesCollectionCount; ++i)
        {
            uint lCsfScale = _GAFFileReader.ReadUInt32();

            byte lTexturesCount = _GAFFileReader.ReadByte();

            List<string> lTextures = new List<string>();
            List<float> lScales = new List<float>();

            // Each texture name is followed by its own float scale, so the two lists always have
            // equal length.
            for (int j = 0; j < lTexturesCount; ++j)
            {
                lTextures.Add( GAFReader.ReadString(_GAFFileReader) );
                lScales.Add( _GAFFileReader.ReadSingle() );
            }

            // The 32-bit csf scale is cast to int here.
            lTexturesCollection.Add( new GAFTexturesData( lTextures.ToArray(), lScales.ToArray(), (int)lCsfScale ) );
        }

        uint lAtlasElementsCount = _GAFFileReader.ReadUInt32();

        List<GAFAtlasElementData> lAtlasElements = new List<GAFAtlasElementData>();

        // Each element record is two vectors, then three floats (rotation and the two scales),
        // then two 32-bit ids, read in that order.
        for (uint i = 0; i < lAtlasElementsCount; ++i)
        {
            Vector2 lPosition = GAFReader.ReadVector2(_GAFFileReader);
            Vector2 lPivot = GAFReader.ReadVector2(_GAFFileReader);
            float lRotation = _GAFFileReader.ReadSingle();
            float lScaleX = _GAFFileReader.ReadSingle();
            float lScaleY = _GAFFileReader.ReadSingle();
            uint lId = _GAFFileReader.ReadUInt32();
            uint lAtlasId = _GAFFileReader.ReadUInt32();

            // Position, pivot, scales and rotation keep their fractions; only the id is cast to int.
            lAtlasElements.Add( new GAFAtlasElementData( lAtlasId.ToString(), lPosition.x, lPosition.y, lPivot.x, lPivot.y, lScaleX, lScaleY, (int)lId, lRotation) );
        }

        // Each call adds one atlas, so repeated tags accumulate in TextureAtlases.
        _Data.TextureAtlases.Add( new GAFAtlasData(lScale, lAtlasElements.ToArray(), lTexturesCollection.ToArray()) );
    }
}
