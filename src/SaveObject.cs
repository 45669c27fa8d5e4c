/*
 * Serializable records of a layout: each plane's level, flying flag and parking index, and each
 * box's plane level and parking index.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class SaveObject
{
    public List<PlaneObject> listPlanes = new List<PlaneObject>();
    public List<BoxObject> listBoxes = new List<BoxObject>();
}

[Serializable]
public class PlaneObject
{
    public int level;
    public bool flying;
    public int parkingIndex;
}

[Serializable]
public class BoxObject
{
    public int planeLevel;
    public int parkingIndex;
}
