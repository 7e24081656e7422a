// Plain stand-ins for the device and the services reached through Unity: the Android bridge (logs each call
// and hands back empty objects), Unity Monetization (no ad offline, else every ad finishes), Advertisements,
// Purchasing's types, and UnityWebRequest (reads the local file at the address).
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected string className;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            Debug.Log(string.Format("Android {0}.{1}({2})", className, methodName, string.Join(", ", args)));
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject(className + "." + fieldName);
        }

        public T CallStatic<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)new AndroidJavaObject(className + "." + methodName + "()");
        }
    }
}

namespace UnityEngine.Monetization
{
    public enum ShowResult { Failed, Skipped, Finished }

    public delegate void ShowAdFinishCallback(ShowResult result);

    public class ShowAdCallbacks
    {
        public ShowAdFinishCallback finishCallback;
    }

    public class PlacementContent
    {
    }

    public class ShowAdPlacementContent : PlacementContent
    {
        public void Show(ShowAdCallbacks options)
        {
            Debug.Log("Monetization ad shown");
            options.finishCallback(ShowResult.Finished);
        }
    }

    public static class Monetization
    {
        public static bool isSupported = true;

        /// <summary>
        /// The body is empty here: nothing is set up, and isSupported stays true.
        /// </summary>
        public static void Initialize(string gameId, bool testMode)
        {
        }

        public static PlacementContent GetPlacementContent(string placementId)
        {
            return Application.internetReachability == NetworkReachability.NotReachable ? null : new ShowAdPlacementContent();
        }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
    }
}

namespace UnityEngine.Purchasing
{
    public enum PurchaseFailureReason { PaymentDeclined }

    public class Product
    {
    }
}

namespace UnityEngine.Networking
{
    public class DownloadHandler
    {
        public string text;
    }

    public class UnityWebRequestAsyncOperation : YieldInstruction
    {
    }

    public class UnityWebRequest
    {
        string url;
        public DownloadHandler downloadHandler = new DownloadHandler();

        public static UnityWebRequest Get(string uri)
        {
            return new UnityWebRequest { url = uri };
        }

        public UnityWebRequestAsyncOperation SendWebRequest()
        {
            // The read finishes before the operation is returned, so yielding the operation waits
            // only one frame; in Unity the request completes later.
            downloadHandler.text = File.ReadAllText(url);
            return new UnityWebRequestAsyncOperation();
        }
    }
}
