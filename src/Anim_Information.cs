/*
 * Maps frame numbers to strings.
 */
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Anim_Information 
{
    [SerializeField]
	private Dictionary<float, string> info_dictionary = new Dictionary<float, string>();

    /// <summary>
    /// Dictionary.Add throws if the frame is already present, so each frame holds at most one
    /// string.
    /// </summary>
    public void Add_Dictionary(float frame, string str)
    {
        info_dictionary.Add(frame, str);
    }

    /// <summary>
    /// Frames are matched exactly as float keys; a missing frame yields an empty string, not an
    /// exception.
    /// </summary>
    public string Get_Dictionary_Value(float frame)
    {
        if (info_dictionary.ContainsKey(frame)) 
        { 
            return info_dictionary[frame]; 
        }
        else 
        {
            return string.Empty; 
        }
    }
}
