/*
 * Plain data holder for a request: sender, request ID, selection flag.
 */
using UnityEngine;
using UnityEngine.Networking;

public class RequestData
{
    public string SenderName;
    public string SenderID;
    public string AskingFor;
    public string RequestID;
    public bool IsSelected;
}
