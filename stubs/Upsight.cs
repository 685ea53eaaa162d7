// Stand-in for the Upsight SDK's manager component, an ad service, found on the object tagged
// "UpsightManager": a content request logs its placement.
using UnityEngine;

public class UpsightAdmanager : MonoBehaviour
{
    public void SendContentRequest(string placement)
    {
        Debug.Log("Upsight content request: " + placement);
    }
}
