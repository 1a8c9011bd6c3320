using System;
using System.Collections;
using System.Net;
using System.Net.Sockets;
using System.Text;
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using Google2u;
using UnityEngine.Events;

public class StateObject
{
    // Connection working.Socket.
    public Socket workSocket = null;
    // Size of receive buffer.
    public const int BufferSize = 48;
    // Receive buffer.
    public byte[] buffer = new byte[BufferSize];
    // Received data string.
    public StringBuilder sb = new StringBuilder();
}

public class ResolveState
{
    public ResolveState(string host)
    {
        hostName = host;
    }

    public IPHostEntry IPs
    {
        get
        {
            return resolvedIPs;
        }
        set
        {
            resolvedIPs = value;
        }
    }

    public string host
    {
        get
        {
            return hostName;
        }
        set
        {
            hostName = value;
        }
    }

    private string hostName;
    private IPHostEntry resolvedIPs;
};

public class TimeManager : MonoBehaviour
{    
    public delegate void OnServerTimeUpdated();
    public OnServerTimeUpdated ServerTimeUpdated;

    public ServerTimeStatus serverStatus = ServerTimeStatus.NotFetch;
    public DateTime serverTime;

    public bool willSetLoginInfo = false;
    public bool willTryGetServerTimeV2 = false;

    public UnityAction OnDayChanged;

    void Awake()
    {
        serverTime = DateTime.UtcNow;

        UpdateTime();
    }

    // Update is called once per frame
    void Update()
    {
        if (willSetLoginInfo)
        {
            SetLoginInfo();

            willSetLoginInfo = false;
        }

        if (willTryGetServerTimeV2)
        {
            TryGetServerTimeV2();

            willTryGetServerTimeV2 = false;
        }
    }

    void OnApplicationPause(bool pauseStatus)
    {
        if(!pauseStatus) //if not in pause status (means RESUMED)
        {
            ApplicationActivated();
        }
    }

    public void ApplicationActivated()
    {
        bool isNextDay = false;
        if (DateTime.UtcNow.Date > serverTime.Date)
        {
            isNextDay = true;
        }

        serverTime = DateTime.UtcNow;
        if (serverStatus == ServerTimeStatus.Available)
            serverStatus = ServerTimeStatus.NotFetch;

        if (isNextDay)
            NextDay();

        bool isServerTimeChanged = false;
        if (isServerTimeChanged)
            serverStatus = ServerTimeStatus.Available;
        else
            TryGetServerTime();

        SetAccumulatedWhileOffline();
    }

    void UpdateTime()
    {        
        InvokeRepeating("TickTime", 0f, 1f);
    }

    void TickTime()
    {
        if (Core.reInitializing) return;

        DateTime newTime = serverTime.AddSeconds(1);

        bool isNextDay = false;
        if (newTime.Day != serverTime.Day)
        {
            isNextDay = true;
        }

        serverTime = newTime;

        if (isNextDay)
            NextDay();

        if (ServerTimeUpdated != null)
            ServerTimeUpdated();
    }

    void SetAccumulatedWhileOffline()
    {
        //prevent accumulated idle be set too early (before everything is ready)        
        if (!Core.alreadyInit) return;
    }

    public void SetLoginInfo()
    {
        DateTime currentTime = isServerTimeAvailable ? serverTime : DateTime.UtcNow;
        DateTime currentDate = (currentTime.Date);
        
        DateTime lastPlayedDate = SaveManager.playerData.lastTimePlayed;
        int dayDifferent;
        if(lastPlayedDate == DateTime.MinValue)
        {
            dayDifferent = 1;

            SaveManager.playerData.firstDayPlayed = currentDate;
        }
        else
        {
            dayDifferent = (currentDate.Subtract(lastPlayedDate.Date)).Days;
        }

        lastPlayedDate = currentTime;
        SaveManager.playerData.lastTimePlayed = lastPlayedDate;
                
        // Different day
        if (dayDifferent == 1)
        {
            for (int i = 0; i < SaveManager.playerData.limitAdsBonusCounter.Count; i++)
            {
                SaveManager.playerData.limitAdsBonusCounter[i] = 0;
            }

            SaveManager.playerData.skipMinigameCount = 0;

            SaveManager.playerData.totalActiveDaysPlayed += 1;

            SaveManager.playerData.dailyBetaNoticeShowed = false;
            SaveManager.playerData.dailyAnnouncementShowed = false;
            SaveManager.playerData.dailyCountdownShowed = false;

            Statistics.SendDailyStatistics();
        }
        else if (dayDifferent > 1)
        {
            for (int i = 0; i < SaveManager.playerData.limitAdsBonusCounter.Count; i++)
            {
                SaveManager.playerData.limitAdsBonusCounter[i] = 0;
            }

            SaveManager.playerData.skipMinigameCount = 0;

            SaveManager.playerData.totalActiveDaysPlayed += 1;

            SaveManager.playerData.dailyBetaNoticeShowed = false;
            SaveManager.playerData.dailyAnnouncementShowed = false;

            SaveManager.playerData.dailyCountdownShowed = false;

            Statistics.SendDailyStatistics();
        }

        SaveManager.SaveGame(true);

        if(Debug.isDebugBuild)
            Debug.Log("Total Days Played: " + GetTotalDaysPlayed());
    }

    public void NextDay()
    {          
        SetLoginInfo();

        if (OnDayChanged != null)
            OnDayChanged();
    }

    public int GetTotalDaysPlayed()
    {
        DateTime currTime = isServerTimeAvailable ? serverTime.Date : DateTime.UtcNow.Date;

        return (int)currTime.Subtract(SaveManager.playerData.firstDayPlayed).TotalDays + 1;
    }
    
    public bool isServerTimeAvailable
    {
        get
        {
            return serverStatus.Equals(ServerTimeStatus.Available);
        }
    }

    #region NTP
    private bool working = false;
    private bool connectFailed = false;

    public bool TryGetServerTime(bool forceStatus = false)
    {
        if (serverStatus == ServerTimeStatus.Available)
            return true;

        if (serverStatus == ServerTimeStatus.Fetching && !forceStatus)
            return false;

        connectFailed = false;
        serverStatus = ServerTimeStatus.Fetching;
        StopCoroutine("GetServerTimeCor");
        StartCoroutine("GetServerTimeCor");

        return false;
    }

    public IEnumerator GetServerTimeCor()
    {
        float timeout = 10f; //10s

        float startTime = Time.time;
        
        if (UnityEngine.Debug.isDebugBuild)
            UnityEngine.Debug.Log("Fetch server time");

        const byte leapIndicator = 0;
        const byte versionNumber = 3;
        const byte mode = 3;

        byte[] ntpData = new byte[48];

        ntpData[0] = (byte)((leapIndicator << 6) + (versionNumber << 3) + mode);

        ResolveState ioContext = new ResolveState("pool.ntp.org");
        working = true;

        Dns.BeginGetHostEntry("pool.ntp.org", GetHostEntryCallback, ioContext);
        while (working)
        {
            yield return null;
        }

        if (connectFailed)
        {
            connectFailed = false;
            yield break; //Connection failed, use default time
        }

#if !UNITY_WEBGL || UNITY_EDITOR
        IPEndPoint ipEndPoint;
        Socket socket;

        try
        {
            IPAddress[] addresses = ioContext.IPs.AddressList;
            ipEndPoint = new IPEndPoint(addresses[0], 123);
            socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
        }
        catch (Exception e)
        {
            UnityEngine.Debug.Log(e.ToString());
            serverStatus = ServerTimeStatus.NotAvailable;
            yield break;
        }

        working = true;
        socket.BeginConnect(ipEndPoint, ConnectCallback, socket);
        while (working)
        {
            yield return null;
        }

        if (connectFailed)
        {
            connectFailed = false;
            yield break; //Connection failed, use default time
        }

        working = true;

        socket.BeginSend(ntpData, 0, ntpData.Length, 0, new AsyncCallback(SendCallback), socket);
        while (working)
        {
            yield return null;
        }

        if (connectFailed)
        {
            connectFailed = false;
            yield break; //Connection failed, use default time
        }

        working = true;
        StateObject state = new StateObject();
        state.workSocket = socket;

        UnityEngine.Debug.Log("Begin Receive");
        //Receive First Step, Use Async
        socket.BeginReceive(state.buffer, 0, StateObject.BufferSize, 0,
            new AsyncCallback(ReceiveCallback), state);

        while (working)
        {
            float timer = Time.time - startTime;

            if (timer >= timeout)
            {
                break;
            }

            yield return null;
        }

        socket.Close();
#endif
    }

    static uint SwapEndianness(ulong x)
    {
        return (uint)(((x & 0x000000ff) << 24) +
                       ((x & 0x0000ff00) << 8) +
                       ((x & 0x00ff0000) >> 8) +
                       ((x & 0xff000000) >> 24));
    }

    void GetHostEntryCallback(IAsyncResult ar)
    {
        try
        {
            ResolveState ioContext = (ResolveState)ar.AsyncState;
            ioContext.IPs = Dns.EndGetHostEntry(ar);
        }
        catch (Exception e)
        {
            ConnectNTPFailed();
            serverStatus = ServerTimeStatus.NotAvailable;

            UnityEngine.Debug.Log(e.ToString());
        }

        working = false;
    }

    void ConnectCallback(IAsyncResult ar)
    {
        try
        {
            Socket socket = (Socket)ar.AsyncState;
            socket.EndConnect(ar);
            UnityEngine.Debug.Log("Socket connected to " + socket.RemoteEndPoint.ToString());
        }
        catch (Exception e)
        {
            ConnectNTPFailed();
            serverStatus = ServerTimeStatus.NotAvailable;

            UnityEngine.Debug.Log(e.ToString());
        }

        working = false;
    }

    void SendCallback(IAsyncResult ar)
    {
        try
        {
            Socket socket = (Socket)ar.AsyncState;
            int bytes = socket.EndSend(ar);
            UnityEngine.Debug.Log("Sent " + bytes + " bytes to server.");
        }
        catch (Exception e)
        {
            ConnectNTPFailed();
            serverStatus = ServerTimeStatus.NotAvailable;

            UnityEngine.Debug.Log(e.ToString());
        }

        working = false;
    }

    void ReceiveCallback(IAsyncResult ar)
    {
        UnityEngine.Debug.Log("Receive Callback Called");
        if (isServerTimeAvailable)
        {
            UnityEngine.Debug.Log("Already Connected, Cancel Operation");
            return; //do not need to set time again
        }

        try
        {
            StateObject state = (StateObject)ar.AsyncState;
            Socket socket = state.workSocket;
            int bytes = socket.EndReceive(ar);

            //Number of Received Data
            if (bytes > 0)
            {
                ulong intPart = BitConverter.ToUInt32(state.buffer, 40);
                ulong fractPart = BitConverter.ToUInt32(state.buffer, 44);

                intPart = SwapEndianness(intPart);
                fractPart = SwapEndianness(fractPart);

                ulong milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

                DateTime networkDateTime = (new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc)).AddMilliseconds((long)milliseconds);

                if (isServerTimeAvailable)
                {
                    return; //exit, to prevent local time override servertime
                }

                serverTime = networkDateTime;
                serverStatus = ServerTimeStatus.Available;

                willSetLoginInfo = true;

                UnityEngine.Debug.Log("Fetch succeed, server time: " + serverTime);
            }
            else
            {
                ConnectNTPFailed();
                serverStatus = ServerTimeStatus.NotAvailable;

                UnityEngine.Debug.Log("Fetch no data");
            }
        }
        catch (Exception e)
        {
            serverStatus = ServerTimeStatus.NotAvailable;
            ConnectNTPFailed();

            UnityEngine.Debug.Log(e.ToString());
        }

        working = false;
    }

    private void ConnectNTPFailed()
    {
        connectFailed = true;

        //try another way of getting server time (accuracy lower 100 ms, but it is ok)
        willTryGetServerTimeV2 = true;
    }

    public void TryGetServerTimeV2()
    {
        serverStatus = ServerTimeStatus.Fetching;
        StopCoroutine("GetServerTimeCorV2");
        StartCoroutine("GetServerTimeCorV2");
    }

    IEnumerator GetServerTimeCorV2()
    {
        UnityEngine.Networking.UnityWebRequest www = UnityEngine.Networking.UnityWebRequest.Get("http://www.google.com");
        yield return www.Send();

        if (www.isError)
        {
            UnityEngine.Debug.Log(www.error);
            serverStatus = ServerTimeStatus.NotAvailable;
        }
        else
        {
            DateTime serverNow;
            try
            {
                serverNow = DateTime.ParseExact(www.GetResponseHeader("date"), "ddd, dd MMM yyyy HH:mm:ss 'GMT'", System.Globalization.CultureInfo.InvariantCulture.DateTimeFormat, System.Globalization.DateTimeStyles.AssumeUniversal | System.Globalization.DateTimeStyles.AdjustToUniversal);
            }
            catch (Exception)
            {
                UnityEngine.Debug.Log("Parse GetServerTimeV2 error : " + www.GetResponseHeader("date"));
                yield break;
            }

            if (isServerTimeAvailable)
            {
                yield break; //exit, to prevent local time override servertime
            }

            serverTime = serverNow;
            serverStatus = ServerTimeStatus.Available;

            willSetLoginInfo = true;

            if (Debug.isDebugBuild)
                UnityEngine.Debug.Log("Get Server Time V2 Succeed, Server Time: " + serverTime);
        }
    }

    #endregion
}
