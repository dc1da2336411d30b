// Stand-in for the social share service's SDK (namespace Facebook.Unity), written from the game's
// calls. Init starts the canvas loader, which hands FB its implementation; login and the feed share
// succeed, and the share answers with a result built from what was shared.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Facebook.Unity
{
    public delegate void InitDelegate();

    public delegate void HideUnityDelegate(bool isUnityShown);

    public delegate void FacebookDelegate<T>(T result) where T : IResult;

    public interface IResult
    {
        string Error { get; }
        bool Cancelled { get; }
        string RawResult { get; }
    }

    public interface ILoginResult : IResult
    {
    }

    public interface IShareResult : IResult
    {
    }

    internal class ResultBase : ILoginResult, IShareResult
    {
        public string Error { get; set; }
        public bool Cancelled { get; set; }
        public string RawResult { get; set; }
    }

    public sealed class FB
    {
        private static IFacebook facebook;
        private static InitDelegate onInitComplete;

        public static bool IsInitialized
        {
            get { return facebook != null; }
        }

        public static bool IsLoggedIn
        {
            get { return AccessToken.CurrentAccessToken != null; }
        }

        /// <summary>
        /// Unlike the SDK, this Init reads no app settings and ignores onHideUnity; FB counts as
        /// initialized only after a frame has run the loader's Start.
        /// </summary>
        public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity)
        {
            FB.onInitComplete = onInitComplete;
            ComponentFactory.GetComponent<Canvas.CanvasFacebookLoader>(ComponentFactory.IfNotExist.AddNew);
        }

        public static void LogInWithReadPermissions(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            facebook.LogIn(permissions, callback);
        }

        public static void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            facebook.FeedShare(toId, link, linkName, linkCaption, linkDescription, picture, mediaSource, callback);
        }

        public static class Android
        {
            /// <summary>
            /// Only a signed device build has one.
            /// </summary>
            public static string KeyHash
            {
                get { return string.Empty; }
            }
        }

        /// <summary>
        /// Started by Init; once started it hands FB the implementation its game object holds.
        /// </summary>
        public abstract class CompiledFacebookLoader : MonoBehaviour
        {
            protected abstract FacebookGameObject FBGameObject { get; }

            void Start()
            {
                facebook = FBGameObject.Facebook;
                Destroy(this);
                onInitComplete?.Invoke();
            }
        }
    }

    internal interface IFacebook
    {
        void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback);
        void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback);
    }

    public class FacebookGameObject : MonoBehaviour
    {
        internal IFacebook Facebook { get; set; }
    }

    public static class ComponentFactory
    {
        public enum IfNotExist
        {
            AddNew,
            ReturnNull,
        }

        /// <summary>
        /// The SDK's components live on one kept game object.
        /// </summary>
        public static T GetComponent<T>(IfNotExist ifNotExist) where T : MonoBehaviour
        {
            GameObject host = Engine.Objects.FirstOrDefault(go => go.name == "UnityFacebookSDKPlugin");
            if (host == null)
            {
                host = new GameObject("UnityFacebookSDKPlugin");
                UnityEngine.Object.DontDestroyOnLoad(host);
            }
            T component = host.GetComponent<T>();
            if (component == null && ifNotExist == IfNotExist.AddNew)
            {
                component = host.AddComponent<T>();
            }
            return component;
        }
    }

    public class LoginResult
    {
        public const string AccessTokenKey = "access_token";
        public const string ExpirationTimestampKey = "expiration_timestamp";
        public const string PermissionsKey = "permissions";
        public const string UserIdKey = "user_id";
    }

    public static class Utilities
    {
        public static long TotalSeconds(DateTime dateTime)
        {
            return (long)(dateTime.ToUniversalTime() - DateTime.UnixEpoch).TotalSeconds;
        }
    }
}

namespace Facebook.MiniJSON
{
    public static class Json
    {
        public static string Serialize(object obj)
        {
            return System.Text.Json.JsonSerializer.Serialize(obj);
        }
    }
}

namespace Facebook.Unity.Canvas
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    public class CanvasFacebookGameObject : FacebookGameObject
    {
    }

    /// <summary>
    /// Login grants the asked permissions to a session token; a share answers with what it posted.
    /// </summary>
    internal class CanvasFacebook : IFacebook
    {
        /// <summary>
        /// No login dialog here: it always succeeds and grants every asked permission to a random
        /// 60-day token for "local-player", whereas the SDK's login can come back cancelled or with
        /// an error.
        /// </summary>
        public void LogIn(IEnumerable<string> permissions, FacebookDelegate<ILoginResult> callback)
        {
            var token = new AccessToken(Guid.NewGuid().ToString("N"), "local-player", DateTime.UtcNow.AddDays(60), permissions.ToList());
            AccessToken.CurrentAccessToken = token;
            callback(new ResultBase { RawResult = token.ToJson() });
        }

        /// <summary>
        /// No feed dialog and no cancel, unlike the SDK; toId, picture and mediaSource are ignored,
        /// and the post id needs a prior login for its user id.
        /// </summary>
        public void FeedShare(string toId, Uri link, string linkName, string linkCaption, string linkDescription, Uri picture, string mediaSource, FacebookDelegate<IShareResult> callback)
        {
            var post = new Dictionary<string, string>
            {
                { "post_id", AccessToken.CurrentAccessToken.UserId + "_" + Guid.NewGuid().ToString("N") },
                { "link", link.ToString() },
                { "name", linkName },
                { "caption", linkCaption },
                { "description", linkDescription },
            };
            callback(new ResultBase { RawResult = MiniJSON.Json.Serialize(post) });
        }
    }
}
