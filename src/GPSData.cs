/*
 * Lazily created singleton that reads the device location once per GetGPS call and then asks a web
 * reverse-geocoding service for the address. GetGPS starts the StartGPS coroutine, which waits for
 * location services, stores latitude and longitude and stops the service. The first successful fix
 * also starts FetchAddress, which keeps the response text and sends it to Lua as the
 * Response_Address_Data event. Callers read the cached values through the getters, which keep
 * their default values until a fix arrives.
 */
using System.Collections;
using UnityEngine;

public class GPSData : MonoBehaviour
{
    private float _latitude;
    private float _longitude;
    private string _addressInfo;
    private bool isEnabledByUser;

    private static GPSData s_Instance = null;

    /// <summary>
    /// On first access this creates a host GameObject and adds the component to it.
    /// </summary>
    public static GPSData Instance
    {
        get
        {
            if(s_Instance == null)
            {
                GameObject gps = new GameObject();
                gps.name = "GPSData(Singleton)";
                s_Instance =  gps.AddComponent<GPSData>();
            }
            return s_Instance;
        }        
    }

    void StopGPS()
    {
        Input.location.Stop();
    }

    public void GetGPS()
    {
        StartCoroutine(StartGPS());
    }

    public float GetLatitude()
    {
        return _latitude;
    }

    public float GetLongitude()
    {
        return _longitude;
    }

    public string GetAddressJson()
    {
        return _addressInfo;
    }

    public bool GetIsEnabledByUser()
    {
        return isEnabledByUser;
    }

    IEnumerator StartGPS()
    {
        // 首先，检查用户是否已经允许程序使用位置数据
        isEnabledByUser = UnityEngine.Input.location.isEnabledByUser;
        if (!UnityEngine.Input.location.isEnabledByUser)
        {
            SampleDebuger.LogBlue("isEnabledByUser ======>>" + isEnabledByUser);
            yield return false;
            yield break;
        }

        // 启动服务
        Input.location.Start(10, 10);

        // 等待服务初始化
        int maxWait = 20;
        // Polls once a second, for at most 20 seconds, while the service is still initializing.
        while (Input.location.status == LocationServiceStatus.Initializing && maxWait > 0)
        {
            yield return new WaitForSeconds(1);
            maxWait--;
        }

        // 如果经过一段时间，服务仍然没有初始化，则退出
        if (maxWait < 1)
        {
            SampleDebuger.LogError("Init GPS service time out");
            StopGPS();
            yield return false;
            yield break;
        }

        // 如果与服务连接失败，退出
        if (Input.location.status == LocationServiceStatus.Failed)
        {
            SampleDebuger.LogError("Unable to determine device location");
            yield return false;
        }
        else
        {
            // 获取经纬度
            _latitude = Input.location.lastData.latitude;
            _longitude = Input.location.lastData.longitude;
            StopGPS();

            // The address is fetched only while none is cached, so later fixes keep the first
            // address.
            if(string.IsNullOrEmpty(_addressInfo))
            {
                StartCoroutine(FetchAddress());
            }
            SampleDebuger.LogBlue("latitude ============>>" + _latitude);
            SampleDebuger.LogBlue("longitude ===========>>" + _longitude);

            yield return new WaitForSeconds(100);
        }
    }

    IEnumerator FetchAddress()
    {
        SampleDebuger.Log("FetchAddress Start ===========>>");
        // The invariant culture keeps the decimal separator a dot on any device locale, and
        // longitude comes before latitude in the location parameter.
        string uri = string.Format(System.Globalization.CultureInfo.InvariantCulture, "https://restapi.amap.com/v3/geocode/regeo?key=YOUR_AMAP_KEY&location={0},{1}", _longitude, _latitude);
        SampleDebuger.Log("FetchAddress ===========>>" + uri);

        WWW www = new WWW(uri);
        yield return www;

        // The text is read after the yield, once the request has finished, and the raw response is
        // stored as it is.
        _addressInfo = www.text;
        www.Dispose();

        LuaManager.Instance.EmitL("Response_Address_Data", _addressInfo);

    }

}
