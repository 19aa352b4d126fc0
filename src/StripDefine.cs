/*
 * On Awake, copies the keys of every StageDataItem config entry into a list and an array and sorts
 * each in ascending order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using RalriDor;
using HydraStatic;
using LitJson;
using UnityEngine;

public class StripDefine : MonoBehaviour
{
    private void Awake()
    {
        Dictionary<uint, StageDataItem>.KeyCollection keys = ConfigFinder<StageDataItem>.GetAll().Keys;
        List<uint> list = keys.ToList();
        list.Sort();
        uint[] array = keys.ToArray();
        Array.Sort(array);
    }
}
