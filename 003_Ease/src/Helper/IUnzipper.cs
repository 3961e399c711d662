/*
 * Contract for unzipping a file path into a string result and for removing zip and MP3 files.
 */
using System.Threading.Tasks;

namespace Ease.Helper
{
	public interface IUnzipper
	{
		Task<string> Unzip(string zipFilePath);

		void Remove(string zipFilePath);

		void CleanUpAndUnzipFile(string soundFile);

		void RemoveAllMP3(string directory = "");
	}
}
