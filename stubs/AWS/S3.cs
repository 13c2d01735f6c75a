// Stand-in for the AWS SDK for Unity's S3 client: objects kept in memory for the run.
using System.Collections.Generic;
using System.IO;
using Amazon.Runtime;
using Amazon.S3.Model;

namespace Amazon.S3
{
    public interface IAmazonS3
    {
        void GetObjectAsync(GetObjectRequest request, AmazonServiceCallback<GetObjectRequest, GetObjectResponse> callback);
        void PostObjectAsync(PostObjectRequest request, AmazonServiceCallback<PostObjectRequest, PostObjectResponse> callback);
    }

    public class AmazonS3Client : IAmazonS3
    {
        /// <summary>
        /// One static store is shared by every client and lasts only for the run, and the
        /// constructor ignores the credentials and region; the SDK's client sends each request to
        /// the service.
        /// </summary>
        static readonly Dictionary<string, byte[]> objects = new Dictionary<string, byte[]>();

        internal static void Reset() { lock (objects) objects.Clear(); }

        public AmazonS3Client(AWSCredentials credentials, RegionEndpoint region) { }

        public void GetObjectAsync(GetObjectRequest request, AmazonServiceCallback<GetObjectRequest, GetObjectResponse> callback)
        {
            Answers.Send(request, callback, () =>
            {
                byte[] bytes;
                lock (objects)
                {
                    if (!objects.TryGetValue(Where(request.BucketName, request.Key), out bytes))
                        throw new AmazonServiceException("NoSuchKey: The specified key does not exist.");
                }
                return new GetObjectResponse { ResponseStream = new MemoryStream(bytes, false), ContentLength = bytes.Length };
            });
        }

        // Stores what the stream holds from its current position; a seekable stream is left where it was.
        public void PostObjectAsync(PostObjectRequest request, AmazonServiceCallback<PostObjectRequest, PostObjectResponse> callback)
        {
            Answers.Send(request, callback, () =>
            {
                if (string.IsNullOrEmpty(request.Key)) throw new AmazonServiceException("InvalidArgument: Key is required.");
                if (request.InputStream == null) throw new AmazonServiceException("InvalidArgument: InputStream is required.");
                var copy = new MemoryStream();
                long start = request.InputStream.CanSeek ? request.InputStream.Position : 0;
                request.InputStream.CopyTo(copy);
                if (request.InputStream.CanSeek) request.InputStream.Position = start;
                // The canned ACL is not applied here; the SDK sends it with the upload.
                lock (objects) objects[Where(request.Bucket, request.Key)] = copy.ToArray();
                return new PostObjectResponse();
            });
        }

        static string Where(string bucket, string key) { return (bucket ?? "") + "/" + key; }
    }

    public sealed class S3CannedACL
    {
        public static readonly S3CannedACL Private = new S3CannedACL("private");

        readonly string value;
        S3CannedACL(string value) { this.value = value; }
        public override string ToString() { return value; }
    }
}

namespace Amazon.S3.Model
{
    public class GetObjectRequest { public string BucketName { get; set; } public string Key { get; set; } }
    public class GetObjectResponse : AmazonWebServiceResponse { public Stream ResponseStream { get; set; } }
    public class PostObjectRequest
    {
        public string Bucket { get; set; }
        public string Key { get; set; }
        public Stream InputStream { get; set; }
        public S3CannedACL CannedACL { get; set; }
    }
    public class PostObjectResponse : AmazonWebServiceResponse { }
}
