/*
 * Manages audio archives on disk. Before extracting a requested sound, it deletes other zip
 * archives older than fourteen days, then inflates the archive next to itself with the .zip suffix
 * dropped. A single busy flag, taken through takeFlag and polled every 50 ms, keeps Unzip and a
 * top-level RemoveAllMP3 from running at the same time, and each clears the flag again before
 * returning. CleanUpAndUnzipFile runs the cleanup and then the extraction on a thread-pool task
 * that it doesn't return.
 */
using Ease.Helper;
using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
namespace Ease.Droid.Implementations
{
    public class UnzipImplementation :
        IUnzipper
    {
        /// <summary>
        /// Busy flag shared by Unzip and the top-level RemoveAllMP3. Only takeFlag sets it, under
        /// _flagLock; clearing it is a plain write.
        /// </summary>
        private Boolean _isUnzipping;
        private readonly object _flagLock = new object();
        private readonly Ease.Model.FileManager.IFileManager _fileManager;
        public UnzipImplementation(Ease.Model.FileManager.IFileManager fileMananger)
        {
            _fileManager = fileMananger;
        }
        public void Remove(string zipFilePath)
        {
            var filePath = _fileManager.GetAudioFilePath(zipFilePath);
            if (File.Exists(filePath))
            {
                File.Delete(filePath);
            }
        }
        /// <summary>
        /// An empty directory marks the top-level call, which waits for the busy flag and releases
        /// it at the end. Recursive calls for subdirectories pass a path and skip the flag. Every
        /// .mp3 at any depth is removed, and an error ends the walk without being reported.
        /// </summary>
        public void RemoveAllMP3(string directory = "")
        {
            if (string.IsNullOrEmpty(directory))
            {
                while (!takeFlag())
                {
                    Thread.Sleep(50);
                }
            }
            try
            {
                var directoryName = !String.IsNullOrEmpty(directory) ? directory : _fileManager.AudioFileDirectory();
                foreach (var path in Directory.GetDirectories(directoryName))
                {
                    RemoveAllMP3(path);
                }
                var files = Directory.GetFiles(directoryName);
                foreach (var file in files)
                {
                    if (file.EndsWith(".mp3"))
                    {
                        Remove(file);
                    }
                }
            }
            catch (Exception)
            {
            }
            if (string.IsNullOrEmpty(directory))
            {
                _isUnzipping = false;
            }
        }
        /// <summary>
        /// The task isn't returned, so callers can't await it or get the extracted path. Cleanup
        /// finishes before extraction starts.
        /// </summary>
        public void CleanUpAndUnzipFile(string soundFile)
        {
            Task.Run(() =>
            {
                //check all zipfiles if > x day than remove
                checkAllZipFiles(soundFile);

                //unzip files of needed Sound
                Unzip(soundFile).Wait();
            });
        }
        /// <summary>
        /// Only files inside subdirectories are checked, not files directly in the audio root;
        /// archives more than 14 days past their creation time are removed, except the one of the
        /// requested sound.
        /// </summary>
        private void checkAllZipFiles(string soundId, string directory = "")
        {
            var directoryName = !String.IsNullOrEmpty(directory) ? directory : _fileManager.AudioFileDirectory();
            foreach (var path in Directory.GetDirectories(directoryName))
            {
                checkAllZipFiles(soundId, path);

                var files = Directory.GetFiles(path);
                foreach (var file in files)
                {
                    // Only archives other than the requested sound's path are aged. Example: one
                    // created 15 days ago gives TotalDays 15, which is more than 14, so it is
                    // removed; one exactly 14 days old stays.
                    if (file.EndsWith(".zip") && file != _fileManager.GetAudioFilePath(soundId))
                    {
                        var date = File.GetCreationTime(file);
                        TimeSpan difference = DateTime.Now - date;
                        if (difference.TotalDays > 14)
                        {
                            Remove(file);
                        }
                    }
                }
            }
        }
        public async Task<string> Unzip(string zipFilePath)
        {
            var filePath = _fileManager.GetAudioFilePath(zipFilePath);
            // Waits for the busy flag, sleeping 50 ms at a time on a pool thread so the caller's
            // thread isn't blocked.
            while (!takeFlag())
            {
                await Task.Run(() =>
                {
                    Thread.Sleep(50);
                });
            }
            // The target is the archive path without .zip; for example, sounds/a.mp3.zip becomes
            // sounds/a.mp3. Replace removes every occurrence of ".zip" in the path.
            string targetFile = filePath.Replace(".zip", "");
            try
            {
                // An existing non-empty target counts as already extracted and is returned without
                // opening the archive.
                if (File.Exists(targetFile) && new FileInfo(targetFile).Length > 0)
                {
                    _isUnzipping = false;
                    return targetFile;
                }
                ZipEntry entry;
                using FileStream fileStreamIn = new FileStream(filePath, FileMode.Open, FileAccess.Read);

                using ZipInputStream zipInStream = new ZipInputStream(fileStreamIn);
                entry = zipInStream.GetNextEntry();

                // Stops at the first entry that can't be decompressed. Every file entry is written
                // to the same target with FileMode.Create, so the target ends up holding the last
                // file entry's bytes.
                while (entry != null && entry.CanDecompress)
                {
                    if (entry.IsFile)
                    {
                        using FileStream fileStreamOut = new FileStream(targetFile, FileMode.Create);

                        int size;
                        byte[] buffer = new byte[4096];
                        // Copies in 4096-byte chunks until a read returns 0.
                        do
                        {
                            size = await zipInStream.ReadAsync(buffer, 0, buffer.Length);
                            await fileStreamOut.WriteAsync(buffer, 0, size);
                        } while (size > 0);

                        fileStreamOut.Close();
                    }

                    entry = zipInStream.GetNextEntry();
                }

                zipInStream.Close();
                fileStreamIn.Close();
                _isUnzipping = false;
                return targetFile;
            }
            catch (Exception)
            {
                //something went wrong
                Remove(zipFilePath); //delete wrong file
                // On any failure, both the archive and any partial target are deleted and an empty
                // string is returned, so a later call starts with neither file present.
                if (File.Exists(targetFile))
                {
                    File.Delete(targetFile); //and what was unpacked of it
                }
            }
            _isUnzipping = false;
            return "";
        }

        /// <summary>
        /// Takes the busy flag if it is free; the check and the take are one step under the lock.
        /// </summary>
        private bool takeFlag()
        {
            lock (_flagLock)
            {
                if (_isUnzipping)
                {
                    return false;
                }
                _isUnzipping = true;
                return true;
            }
        }
    }
}
