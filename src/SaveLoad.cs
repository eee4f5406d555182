/*
 * Writes the whole Game to one file in Application.persistentDataPath and reads it back; Load
 * gives null when there is no save yet.
 */
using System.IO;
using System.Xml.Serialization;
using UnityEngine;

public static class SaveLoad
{
	static string SavePath(){
		return Path.Combine(Application.persistentDataPath, "MySave.xml");
	}

	public static void Save(Game data){
		using (FileStream file = File.Create(SavePath())) {
			new XmlSerializer(typeof(Game)).Serialize(file, data);
		}
	}

	public static Game Load(){
		if (!File.Exists(SavePath())) {
			return null;
		}
		using (FileStream file = File.OpenRead(SavePath())) {
			return (Game)new XmlSerializer(typeof(Game)).Deserialize(file);
		}
	}
}
