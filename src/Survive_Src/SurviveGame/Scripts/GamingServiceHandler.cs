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

    public void Init()
    {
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
