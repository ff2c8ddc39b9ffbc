using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;

namespace RALLARIO.SDK
{
	public class IOHelpers
	{
		/// <summary>
		/// Only the first entry is unpacked and any other entries are ignored. An archive with no
		/// entries returns an empty list, and invalid archive data throws.
		/// </summary>
		public static List<byte> UnzipFirstEntry(List<byte> zipArchiveData)
		{
			// Creates a new output buffer for the unzipped data.
			var output = new List<byte>();

			// Try unzip.
			try
			{

				// Creates a stream for input ZIP archive.
				using (var stream = new MemoryStream(zipArchiveData.ToArray()))
				{
					// Creates a ZIP archive.
					using (var archive = new ZipArchive(stream))
					{
						// Take a first file.
						var unzippedFile = archive.Entries.FirstOrDefault();

						if (unzippedFile != null)
						{
							// Creates a stream for entry data.
							using (var unzippedStream = unzippedFile.Open())
							{
								// Creates a stream for output (unzipped) data.
								using (var resultStream = new MemoryStream())
								{
									// Copy data to output stream.
									unzippedStream.CopyTo(resultStream);
									output.AddRange(resultStream.ToArray()); // Writing to output buffer.
								}

							}
						}

					}

				}

				return output;

			}
			catch
			{

				throw;

			}

		}

		/// <summary>
		/// Works like the list overload, but an archive with no entries returns null instead of an
		/// empty array.
		/// </summary>
		public static byte[] UnzipFirstEntry(byte[] zipArchiveData)
		{
			// Try unzip.
			try
			{
				// Creates a stream for input ZIP archive.
				using (var stream = new MemoryStream(zipArchiveData.ToArray()))
				{
					// Creates a ZIP archive.
					using (var archive = new ZipArchive(stream))
					{
						// Take a first file.
						var unzippedFile = archive.Entries.FirstOrDefault();

						if (unzippedFile != null)
						{
							// Creates a stream for entry data.
							using (var unzippedStream = unzippedFile.Open())
							{
								// Creates a stream for output (unzipped) data.
								using (var resultStream = new MemoryStream())
								{
									// Copy data to output stream.
									unzippedStream.CopyTo(resultStream);
									return resultStream.ToArray();
								}

							}
						}

					}

				}

				return null;

			}
			catch
			{

				throw;

			}

		}

	}
}
