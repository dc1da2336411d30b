/*
 * Holds a user's access token, user id, expiry and granted permissions, and the constructor
 * rejects empty or unassigned values. The static CurrentAccessToken holds one token at a time.
 * ToJson flattens a token into a JSON object of strings keyed by LoginResult's key names.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Facebook.Unity
{
    public class AccessToken
    {
        public AccessToken(string tokenString, string userId, DateTime expirationTime, IEnumerable<string> permissions)
        {
            if (string.IsNullOrEmpty(tokenString))
            {
                throw new ArgumentNullException("tokenString");
            }
            if (string.IsNullOrEmpty(userId))
            {
                throw new ArgumentNullException("userId");
            }
            // DateTime.MinValue is default(DateTime), so a caller that never set an expiry is
            // rejected here.
            if (expirationTime == DateTime.MinValue)
            {
                throw new ArgumentException("Expiration time is unassigned");
            }
            if (permissions == null)
            {
                throw new ArgumentNullException("permissions");
            }

            this.TokenString = tokenString;
            this.ExpirationTime = expirationTime;
            this.Permissions = permissions;
            this.UserId = userId;
        }

        public static AccessToken CurrentAccessToken { get; internal set; }

        public string TokenString { get; internal set; }

        public DateTime ExpirationTime { get; internal set; }

        public IEnumerable<string> Permissions { get; internal set; }

        public string UserId { get; internal set; }

        internal string ToJson()
        {
            var data = new Dictionary<string, string>();
            // Permissions are joined with commas, so {"email","public_profile"} becomes
            // "email,public_profile".
            data[LoginResult.PermissionsKey] = string.Join(",", this.Permissions.ToArray());
            // Expiry is stored as the string form of Utilities.TotalSeconds of the expiration
            // time.
            data[LoginResult.ExpirationTimestampKey] = Utilities.TotalSeconds(this.ExpirationTime).ToString();
            data[LoginResult.AccessTokenKey] = this.TokenString;
            data[LoginResult.UserIdKey] = this.UserId;

            return MiniJSON.Json.Serialize(data);
        }
    }
}
