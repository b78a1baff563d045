/*
 * Base class for save data written as XML. An instance serializes its own runtime type, writes the
 * text to a temp file under cachePath, then copies it over a file in dataPath named after the
 * type. setDataPath must be called first. save returns false while either path is null or empty,
 * or while ignoreSave is set.
 */
using System;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using UnityEngine;

/**
 * 保存するデータを管理するクラスのための基底クラス
 */
[Serializable]
public class ReservableData
{
	[NonSerialized]
	private static string dataPath;
	[NonSerialized]
	private static string cachePath;
	
	[NonSerialized]
	public static bool ignoreSave;

	public ReservableData ()
	{
		
	}
	
	public static void setDataPath( string path, string tempPath )
	{
		dataPath = path;
		cachePath = tempPath;
	}

	/// <summary>
	/// Does nothing here. UserData overrides it to grow short arrays.
	/// </summary>
	public virtual void update()
	{
	}
	
	public virtual bool save()
	{
		if(string.IsNullOrEmpty(dataPath))
		{
			return false;
		}
		else if(string.IsNullOrEmpty(cachePath))
		{
			return false;
		}
		else if(ignoreSave)
		{
			Debug.Log("Save Ignored");
			return false;
		}
		else
		{
			string str = serializeObject();
			// Errors from serializeObject are not caught here and reach the caller; errors from
			// writing the file are logged inside createXML and save returns false.
			if(!createXML (str)) return false;
	
			Debug.Log("Save " + GetType().ToString() );
		}
		
		return true;
	}
	
	private string UTF8ByteArrayToString(Byte[] characters)
	{
		UTF8Encoding encoding = new UTF8Encoding();
		return encoding.GetString(characters);
	}

	private string serializeObject()
	{	
		string ret = null;
		
		MemoryStream	memStream = new MemoryStream();
		// Using GetType() writes the subclass's public fields, so the file matches the derived
		// type.
		XmlSerializer 	xs = new XmlSerializer( GetType() );
		XmlTextWriter 	writer = new XmlTextWriter( memStream, System.Text.Encoding.UTF8 );
		
		xs.Serialize( writer, this);
		
		memStream = (MemoryStream)writer.BaseStream;
		ret = UTF8ByteArrayToString( memStream.ToArray());
		
		return ret;
	}
	
	//一時ディレクトリに作成して、データディレクトリにコピーする。
	//XMLの形で保存される。
	private bool createXML(string data)
	{
		StreamWriter sw = null;
		
		//書き込み用バッファ
		string tempfilePath = cachePath + "/" + GetType().ToString() + ".tmp";
		//保存先
		string writeFilePath = dataPath + "/" + GetType().ToString();
		
		//一時ディレクトリに現在データを生成
		try{
			//バッファ用のファイル情報を得る。
			var xmlfileInfo = new FileInfo(tempfilePath);

			// An existing temp file is deleted and recreated, so a shorter save leaves no old text
			// at its end.
			if (!xmlfileInfo.Exists) {
				// ファイルが存在しない場合
				sw = xmlfileInfo.CreateText();
			} else {
				// ファイルが存在する場合、一旦ファイルを削除する
				xmlfileInfo.Delete();
				sw = xmlfileInfo.CreateText();
			}
			
			//XMLデータの書き込み
			sw.Write(data);
		}
		catch(System.Exception e)
		{
			Debug.Log(e.Message);
			return false;
		}
		finally
		{
			if(sw != null) sw.Close();
		}
		

		//作成したファイルを保存先にコピー
		try{
			// The data file is overwritten only after the whole text reached the temp file. A
			// failed write therefore leaves the previous data file as it was.
			System.IO.File.Copy(tempfilePath, writeFilePath, true);	
		}
		catch(System.Exception e)
		{
			Debug.Log(e.Message);
			return false;
		}

		return true;
	}
}
