/*
 * Plain record of an avatar's look, serialized to JSON when the avatar is saved.
 */
using UnityEngine;

public class AvatarData
{
    public string special { get; set; }
    public int isMale { get; set; }
    public string skin { get; set; }
    public string hair { get; set; }
    public string top { get; set; }
    public string trouser { get; set; }
}
