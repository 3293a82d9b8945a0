/*
 * Singleton wrapper around a Google Play handler that turns its connection state into Messenger
 * broadcasts. Awake registers the instance, sets isAndroid and keeps the object across scene
 * loads. Init asks the handler to connect only when the player profile allows auto-connecting.
 * Update polls every frame but broadcasts only when a state changes, so listeners get one message
 * per transition.
 */
using UnityEngine;

public class GamingServiceHandler : MonoBehaviour
{
    public static GamingServiceHandler Instance { get; set; }

    public GooglePlayHandler googlePlayHandler;
    public bool isAndroid;
    public bool isSteam;
    public bool isIos;

    private void Awake()
    {
        isAndroid = true;

        Instance = this;
        DontDestroyOnLoad(transform.gameObject);
    }

    private bool wasConnected;
    private bool toldFailure;

    // connects when the player profile asks for it; Update tells the profile what became of it
    public void Init()
    {
        if (PlayerProfile.Instance != null && PlayerProfile.Instance.GetTryAutoConnectingToGamingService())
        {
            googlePlayHandler.Connect();
        }
    }

    private void Update()
    {
        if (GetIsConnected() != wasConnected)
        {
            wasConnected = GetIsConnected();
            Messenger.Broadcast(wasConnected ? "ConnectedToGamingService" : "DisconnectedGamingService");
        }

        if (googlePlayHandler.GetConnectionFailed() != toldFailure)
        {
            toldFailure = googlePlayHandler.GetConnectionFailed();
            // Only a change to failed is announced; a failure flag that clears again is recorded
            // without a broadcast.
            if (toldFailure)
            {
                Messenger.Broadcast("FailedToConnectToGamingService");
            }
        }
    }

    public string GetOnlinePlayerName()
    {
        return googlePlayHandler.GetConnectedUserName();
    }

    public bool GetIsConnected()
    {
       return googlePlayHandler.GetIsConnected();
    }

}
