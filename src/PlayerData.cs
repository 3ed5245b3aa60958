/*
 * Holds one lazily created, replaceable shared record of a position and two rotations; ThirdInput
 * reads them back to place the player and camera in City.
 */
using System;
using UnityEngine;

[Serializable]
public class PlayerData
{
    private static PlayerData _Instance;

    public static PlayerData Instance
    {
        get
        {
            if (_Instance == null)
            {
                _Instance = new PlayerData();
            }

            return _Instance;
        }

        set { _Instance = value; }
    }
    public Vector3 position;
    public Quaternion rotation;
    public Quaternion cRotation;
}
