/*
 * Singleton that keeps a list of UnderWater objects, which callers add through UnderWaterObject;
 * MaterialUpdate calls UpdateMaterial on each one in list order.
 */
using UnityEngine;
using UnityEngine.Audio;
using System.Collections.Generic;

public class UnderWaterMaterialManager : Singleton<UnderWaterMaterialManager>
{
    private List<UnderWater> mUnderWaterObject = new List<UnderWater>();
    public List<UnderWater> UnderWaterObject
    {
        get { return mUnderWaterObject; }
    }

    public void MaterialUpdate()
    {
        for (int i = 0; i < mUnderWaterObject.Count; i++)
        {
            mUnderWaterObject[i].UpdateMaterial();
        }
    }
}
