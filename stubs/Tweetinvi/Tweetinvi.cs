// Stands in for Tweetinvi: sign-in by PIN and publishing tweets, against a Twitter kept in memory
using System;
using System.Collections.Generic;
using Tweetinvi.Models;

namespace Tweetinvi.Models
{
    public interface ITwitterCredentials
    {
        string ConsumerKey { get; }
        string ConsumerSecret { get; }
        string AccessToken { get; }
        string AccessTokenSecret { get; }
    }

    public class TwitterCredentials : ITwitterCredentials
    {
        public TwitterCredentials(string consumerKey, string consumerSecret) : this(consumerKey, consumerSecret, null, null)
        {
        }

        public TwitterCredentials(string consumerKey, string consumerSecret, string accessToken, string accessTokenSecret)
        {
            this.ConsumerKey = consumerKey;
            this.ConsumerSecret = consumerSecret;
            this.AccessToken = accessToken;
            this.AccessTokenSecret = accessTokenSecret;
        }

        public string ConsumerKey { get; }
        public string ConsumerSecret { get; }
        public string AccessToken { get; }
        public string AccessTokenSecret { get; }
    }

    public interface IAuthenticationContext
    {
        string AuthorizationURL { get; }
    }

    public interface ITweet
    {
        string IdStr { get; }
        bool IsTweetPublished { get; }
    }
}

namespace Tweetinvi
{
    /// <summary>
    /// Twitter as far as the program reaches it: the request tokens handed out and the tweets of each account
    /// </summary>
    internal static class TwitterInMemory
    {
        internal static readonly Dictionary<string, ITwitterCredentials> RequestTokens = new Dictionary<string, ITwitterCredentials>();
        internal static readonly Dictionary<string, List<string>> TweetsByAccessToken = new Dictionary<string, List<string>>();
        internal static long LastTweetId;
    }

    public static class AuthFlow
    {
        private class AuthenticationContext : IAuthenticationContext
        {
            public string RequestToken { get; set; }
            public string AuthorizationURL { get { return "https://api.twitter.com/oauth/authorize?oauth_token=" + this.RequestToken; } }
        }

        /// <summary>
        /// Starts a sign-in for the application: the user reads a PIN at the authorization address
        /// </summary>
        public static IAuthenticationContext InitAuthentication(ITwitterCredentials appCredentials)
        {
            AuthenticationContext context = new AuthenticationContext { RequestToken = Guid.NewGuid().ToString("N") };
            lock (TwitterInMemory.RequestTokens)
            {
                TwitterInMemory.RequestTokens[context.RequestToken] = appCredentials;
            }
            return context;
        }

        /// <summary>
        /// The user's credentials for the PIN, or null when the PIN is blank or the sign-in is unknown or used already
        /// </summary>
        public static ITwitterCredentials CreateCredentialsFromVerifierCode(string verifierCode, IAuthenticationContext authContext)
        {
            AuthenticationContext context = authContext as AuthenticationContext;
            ITwitterCredentials app;
            lock (TwitterInMemory.RequestTokens)
            {
                if (string.IsNullOrWhiteSpace(verifierCode) || context == null || !TwitterInMemory.RequestTokens.TryGetValue(context.RequestToken, out app))
                {
                    return null;
                }
                TwitterInMemory.RequestTokens.Remove(context.RequestToken);
            }
            return new TwitterCredentials(app.ConsumerKey, app.ConsumerSecret, Guid.NewGuid().ToString("N"), Guid.NewGuid().ToString("N"));
        }
    }

    public static class Auth
    {
        [ThreadStatic]
        private static ITwitterCredentials credentials;

        internal static ITwitterCredentials Credentials
        {
            get { return credentials; }
        }

        /// <summary>
        /// The account the following calls of this thread act for
        /// </summary>
        public static ITwitterCredentials SetUserCredentials(string consumerKey, string consumerSecret, string userAccessToken, string userAccessSecret)
        {
            credentials = new TwitterCredentials(consumerKey, consumerSecret, userAccessToken, userAccessSecret);
            return credentials;
        }
    }

    public static class Tweet
    {
        private class PublishedTweet : ITweet
        {
            public string IdStr { get; set; }
            public bool IsTweetPublished { get; set; }
        }

        /// <summary>
        /// Publishes the text for the account set by Auth; null without an account
        /// </summary>
        public static ITweet PublishTweet(string text)
        {
            ITwitterCredentials account = Auth.Credentials;
            if (account == null || string.IsNullOrEmpty(account.AccessToken) || string.IsNullOrEmpty(account.AccessTokenSecret))
            {
                return null;
            }
            lock (TwitterInMemory.TweetsByAccessToken)
            {
                if (!TwitterInMemory.TweetsByAccessToken.TryGetValue(account.AccessToken, out List<string> tweets))
                {
                    tweets = TwitterInMemory.TweetsByAccessToken[account.AccessToken] = new List<string>();
                }
                tweets.Add(text);
                return new PublishedTweet { IdStr = (++TwitterInMemory.LastTweetId).ToString(), IsTweetPublished = true };
            }
        }

        /// <summary>
        /// Publishes the text with the picture; a picture without bytes is not published
        /// </summary>
        public static ITweet PublishTweetWithImage(string text, byte[] image)
        {
            if (image == null || image.Length == 0)
            {
                return new PublishedTweet { IsTweetPublished = false };
            }
            return PublishTweet(text);
        }
    }
}
