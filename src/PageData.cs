/*
 * JSON-mapped list of pages, each giving a level and its maximum wave count.
 */
using UnityEngine;
using System.Collections.Generic;
using LitJson;

public class PageData
{
    public List<Page> Pages;

    public Page GetPageAt(int level)
    {
        // Levels count from 1, so level 1 reads Pages[0]; a level past the list throws.
        int index = level - 1;

        return Pages[index];
    }
}

public class Page
{
    public int Level;
    public int MaxWave;
}
