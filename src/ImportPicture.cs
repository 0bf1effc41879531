/*
 * Lets the user pick a PNG or JPG file through the native Windows file dialog and copies it into
 * the background cache directory, returning the copied path or null. A separate coroutine loads an
 * image file from disk into a button's sprite and label.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.IO;
using System.Runtime.InteropServices;

public class ImportPicture {
	// Use this for initialization
	void Start () {
		
	}
	
	private  void  OpenFolder (string path){
		if (Directory.Exists(path))
		{
			System.Diagnostics.Process.Start("explorer.exe", path);
		}
	
	}

	//通过文件管理器选择文件
	public static string OpenDirectory (){
		string strFileName = null;
		OpenFileName ofn = new OpenFileName();
		ofn.structSize = Marshal.SizeOf(ofn);

		// Filter entries are separated by NUL characters: first the display text, then the pattern
		// list.
		ofn.filter = "图片(*.png;*.jpg)\0*.png;*.jpg";

		// The dialog writes the chosen path into this 256-character buffer, and maxFile tells it
		// that size.
		ofn.file = new string(new char[256]);
		ofn.maxFile = ofn.file.Length;

		ofn.fileTitle = new string(new char[64]);
		ofn.maxFileTitle = ofn.fileTitle.Length;
		ofn.initialDir = Application.streamingAssetsPath.Replace('/', '\\');//默认路径
		ofn.title = "选择图片";

		ofn.flags = 530440;

		if (LocalDialog.GetSaveFileName(ofn))
		{ //判断选择文件之后是否存在  
			// Null is returned when the dialog is cancelled, when the chosen file does not exist,
			// or when the copy throws.
			if(!File.Exists(ofn.file))
			{
				return strFileName;
			}
			string[] fileSplit = ofn.file.Split('\\');
				string fileName =fileSplit[fileSplit.Length-1];
			if (!Directory.Exists (Constant.CATCHPATH_BACKGROUND)) {
				Directory.CreateDirectory(Constant.CATCHPATH_BACKGROUND);
			}

			try {
				strFileName=Constant.CATCHPATH_BACKGROUND+fileName;
				File.Copy(ofn.file,strFileName,true);
			} catch (System.Exception ex) {
				Debug.LogError (ex.ToString ());
				strFileName = null;
			}
		} 
		return strFileName;

	}

	private  IEnumerator   LoadImageWithTaskBean (string url,Button button) {
		WWW www = new WWW ("file:///" + url);
		yield return www;
		if (www != null && string.IsNullOrEmpty (www.error)) {
			Texture2D texture = www.texture;
			button.image.sprite = Sprite.Create (texture, new Rect (0f, 0f, texture.width, texture.height), new Vector2 (.5f, .5f));
			// The label becomes the text after the last '/' up to the first '.', so
			// 'C:/pics/cat.v2.png' shows 'cat'.
			button.GetComponentInChildren<Text>().text = url.Split ('/') [url.Split ('/').Length - 1].Split ('.') [0];
		}

		if (www.isDone) {
			www.Dispose ();
		}
	
	}

}
