/*
 * Lets Unity's JsonUtility, which cannot take an array as the top-level value, read and write
 * arrays by wrapping them in an object with an Items field.
 */
using System;
using UnityEngine;

public class JsonHelper
{
    public static T[] FromJson<T>(string json)
    {
        Wrapper<T> wrapper = JsonUtility.FromJson<Wrapper<T>>(json);
        return wrapper.Items;
    }

    public static string ToJson<T>(T[] array)
    {
        Wrapper<T> wrapper = new Wrapper<T>();
        wrapper.Items = array;
        return JsonUtility.ToJson(wrapper);
    }

    [Serializable]
    private class Wrapper<T>
    {
        /// <summary>
        /// Incoming JSON must use the exact key Items for FromJson to fill the array.
        /// </summary>
        public T[] Items;
    }
}
