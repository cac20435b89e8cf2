/*
 * Plain data holder for a friend's ID, first name and image URL.
 */
using UnityEngine;
using UnityEngine.Networking;

public class FriendsDetails
{
    public string ID;
    public string FirstName;

    public string ImageURL;
}
