/*
 * Plain holder for one tag's header: its type, its size and an expected stream position. Each
 * property only reads or writes its backing field, with no checks.
 */
using UnityEngine;
using System;

public class TagRecord
{
    private long m_ExpectedStreamPos;
    public long ExpectedStreamPosition
    {
        get{return m_ExpectedStreamPos;}
        set{m_ExpectedStreamPos = value;}
    }
    
    private long m_TagSize;
    public long TagSize
    {
        get{return m_TagSize;}
        set{m_TagSize = value;}
    }
    
    private TagBase.TagType m_TagType;
    public TagBase.TagType Type
    {
        get{return m_TagType;}
        set{m_TagType = value;}
    }
    
    public TagRecord()
    {
    }
}
