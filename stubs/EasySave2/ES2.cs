// Stand-in for Easy Save 2 (ES2): keeps each value as JSON in the file at the path given.
using System;
using System.IO;
using Newtonsoft.Json;
using UnityEngine;

public class ES2InvalidDataException : Exception
{
	public ES2InvalidDataException(string message, Exception inner) : base(message, inner) { }
}

/// <summary>
/// A path may carry ES2's options after a '?' (such as "?encrypt=true"); they are left off the
/// file name and nothing is encrypted. A relative path is under Application.persistentDataPath.
/// A file that does not hold a value of the type asked for is invalid data.
/// </summary>
public static class ES2
{
	static string FilePath(string path)
	{
		int options = path.IndexOf('?');
		if (options >= 0)
			path = path.Substring(0, options);
		return Path.Combine(Application.persistentDataPath, path);
	}

	public static void Save<T>(T data, string path)
	{
		string file = FilePath(path);
		string folder = Path.GetDirectoryName(file);
		if (folder.Length > 0)
			Directory.CreateDirectory(folder);
		File.WriteAllText(file, JsonConvert.SerializeObject(data));
	}

	public static T Load<T>(string path)
	{
		string file = FilePath(path);
		if (!File.Exists(file))
			throw new FileNotFoundException("No ES2 file at " + file, file);
		try
		{
			return JsonConvert.DeserializeObject<T>(File.ReadAllText(file));
		}
		catch (JsonException e)
		{
			throw new ES2InvalidDataException("The file " + file + " does not hold ES2 data.", e);
		}
	}

	public static void Delete(string path)
	{
		File.Delete(FilePath(path));
	}
}
