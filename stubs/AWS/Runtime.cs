// Stand-in for the AWS SDK for Unity's core: regions, the Unity initializer, credentials and the callback-style results.
using System;
using UnityEngine;

namespace Amazon
{
    public sealed class RegionEndpoint
    {
        public static readonly RegionEndpoint USEast1 = new RegionEndpoint("us-east-1");

        readonly string systemName;
        RegionEndpoint(string systemName) { this.systemName = systemName; }
        public override string ToString() { return systemName; }
    }

    // Nothing runs on other threads here, so there is nothing to attach.
    public static class UnityInitializer
    {
        public static void AttachToGameObject(GameObject gameObject) { }
    }
}

namespace Amazon.Runtime
{
    public abstract class AWSCredentials { }

    public class AmazonWebServiceResponse
    {
        public long ContentLength { get; set; }
    }

    public class AmazonServiceException : Exception
    {
        public AmazonServiceException(string message) : base(message) { }
    }

    public class AmazonServiceResult<TRequest, TResponse>
    {
        public TRequest Request { get; internal set; }
        public TResponse Response { get; internal set; }
        public Exception Exception { get; internal set; }
    }

    public delegate void AmazonServiceCallback<TRequest, TResponse>(AmazonServiceResult<TRequest, TResponse> responseObject);

    internal static class Answers
    {
        // The service does the work now, in call order; the game hears the answer on the next frame.
        internal static void Send<TRequest, TResponse>(TRequest request, AmazonServiceCallback<TRequest, TResponse> callback, Func<TResponse> serve)
        {
            var result = new AmazonServiceResult<TRequest, TResponse> { Request = request };
            try { result.Response = serve(); }
            catch (Exception e) { result.Exception = e; }
            if (callback != null) NextFrame.Post(() => callback(result));
        }
    }
}

namespace Amazon.CognitoIdentity
{
    public class CognitoAWSCredentials : Amazon.Runtime.AWSCredentials
    {
        public CognitoAWSCredentials(string identityPoolId, RegionEndpoint region) { }
    }
}
