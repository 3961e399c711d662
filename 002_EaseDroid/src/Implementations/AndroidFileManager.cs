/*
 * Gives the shared file manager its Android parts: plain System.IO calls for folders and files,
 * the app's private files folder as the base path, and an HTTP downloader. The base class drives
 * downloads through CreateWebClient. The client reports progress and completion through events
 * raised on a thread-pool thread, so handlers that touch views must switch to the UI thread.
 */
using System;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Android.App;
using Ease.Files;
using Ease.Progress;
using Ease.Training;
using SynaptikonFramework.Interfaces.DebugLog;
using SynaptikonFramework.Interfaces.Inventory;
using SynaptikonFramework.Interfaces.User;
using SynaptikonFramework.Xamarin.Interfaces.RestApi;

namespace Ease.Droid.Implementations
{
    /// <summary>
    /// Keeps the app's files under its files folder and downloads them over HTTP, one at a time.
    /// </summary>
    public class AndroidFileManager : BaseFileManager
    {
        public AndroidFileManager(ILogger logger, IInventoryManager inventoryManager, TrainingDatabaseAccessor trainingDatabaseAccessor, IRestAPIManager restAPIManager, IUserManager userManager, SessionProgressDatabaseAccessor sessionProgressDatabaseAccessor)
            : base(logger, inventoryManager, trainingDatabaseAccessor, restAPIManager, userManager, sessionProgressDatabaseAccessor)
        {
        }

        protected override void CreateDirectory(string path) => Directory.CreateDirectory(path);

        protected override bool DirectoryExists(string path) => Directory.Exists(path);

        protected override bool FileExists(string path) => File.Exists(path);

        protected override void DeleteFile(string path) => File.Delete(path);

        /// <summary>
        /// Overwrites any existing file at path.
        /// </summary>
        public override void SaveFile(string path, byte[] bytes) => File.WriteAllBytes(path, bytes);

        public override string GetBasePath() => Application.Context.FilesDir.AbsolutePath;

        protected override IWebClient CreateWebClient() => new HttpWebClient();

        /// <summary>
        /// Reports the progress in percent while the body arrives, then the bytes or the error (an answer
        /// other than 2xx is one).
        /// </summary>
        private class HttpWebClient : IWebClient
        {
            /// <summary>
            /// Shared by every client instance for the life of the process.
            /// </summary>
            private static readonly HttpClient Client = new HttpClient();

            public event DownloadCompleteHandler DownloadComplete;

            public event DownloadProgressHandler Progress;

            /// <summary>
            /// True from the start call until just before DownloadComplete fires.
            /// </summary>
            public bool IsBusy { get; private set; }

            public void DownloadDataAsync(Uri uri, string filename, SessionVO session)
            {
                IsBusy = true;
                Task.Run(async () =>
                {
                    byte[] bytes = null;
                    Exception error = null;
                    try
                    {
                        // ResponseHeadersRead returns once the headers arrive, so the body can be
                        // read in chunks and progress reported along the way.
                        using (var response = await Client.GetAsync(uri, HttpCompletionOption.ResponseHeadersRead))
                        {
                            // Throws for a status outside 2xx; the catch turns that into the
                            // completion's error, with null bytes.
                            response.EnsureSuccessStatusCode();
                            // 0 when the server sends no Content-Length, which turns off progress
                            // events but not the download.
                            var length = response.Content.Headers.ContentLength ?? 0;
                            using (var stream = await response.Content.ReadAsStreamAsync())
                            using (var data = new MemoryStream())
                            {
                                var buffer = new byte[81920];
                                int read, percent = -1;
                                while ((read = await stream.ReadAsync(buffer, 0, buffer.Length)) > 0)
                                {
                                    data.Write(buffer, 0, read);
                                    // Reports only when the whole percent changes; percent starts
                                    // at -1, so the first chunk always reports. Example: with
                                    // 1,000,000 bytes in total and 81,920 read, 8192000 / 1000000
                                    // gives 8.
                                    if (length > 0 && data.Length * 100 / length != percent)
                                    {
                                        percent = (int)(data.Length * 100 / length);
                                        Progress?.Invoke(filename, percent, session);
                                    }
                                }
                                bytes = data.ToArray();
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    // Cleared before the event fires, so a handler can start the next download on
                    // this client.
                    IsBusy = false;
                    DownloadComplete?.Invoke(filename, bytes, error, session);
                });
            }
        }
    }
}
