/*
 * Holds one story entry: an atlas file name, an image file name and a list of message strings
 * built by CreateStoryData.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryData 
{
	public string mAtlasFileName = string.Empty;
	public string mImageFileName;
	public List<string> mMessageContainer = new List<string> ();

	/// <summary>
	/// Copies each element of _container into a new list, so later changes to the array don't reach
	/// the stored messages; a null _container throws when Length is read.
	/// </summary>
	public static StoryData CreateStoryData(string _atlasName, 
	                                        string _imageName, 
	                                        string[] _container)
	{
		StoryData tmpData = new StoryData ();

		tmpData.mAtlasFileName = _atlasName;
		tmpData.mImageFileName = _imageName;

		List<string> tmpMessageContainer = new List<string> ();

		for (int i = 0; i < _container.Length; i++)
		{
			tmpMessageContainer.Add(_container[i]);
		}

		tmpData.mMessageContainer = tmpMessageContainer;

		return tmpData;
	}
}
