/*
 * Persists objects in PlayerPrefs. Save binary-serializes an instance, Base64-encodes the bytes,
 * Rijndael-encrypts that text and stores the Base64 ciphertext under the given name. Load reverses
 * each step and returns default(T) when the name is absent. Helpers also parse numbers from
 * strings and wipe all PlayerPrefs.
 */
using UnityEngine;
using System.IO;
using System.Security.Cryptography;
using System.Runtime.Serialization.Formatters.Binary;
using System.Text;
using System.Text.RegularExpressions;

public class SecureStore : MonoBehaviour {
	
	public static int ConvertStrToInt(string strText){

		return int.Parse( strText);

	}
	public static float ConvertStrToFloat(string strText){
		// Drops every character except digits, '-', '.' and '*' before parsing, so "x-3.5f"
		// becomes "-3.5" and parses to -3.5.
		string noNumberStr = Regex.Replace (strText, "[^-\\d*\\.]", string.Empty);
		return float.Parse (noNumberStr);
	}
	
	public static void ClearAll(){
		
		// Removes every PlayerPrefs key, including those written by Save.
		PlayerPrefs.DeleteAll();
		
	}
	
	
	/// <summary>
	/// BinaryFormatter requires T to be marked [System.Serializable], as the data classes here are.
	/// </summary>
	public static void Save<T>(string name, T instance){
		
		BinaryFormatter formatter = new BinaryFormatter();
		
		using(MemoryStream memStream = new MemoryStream())
		{
			formatter.Serialize(memStream, instance);
			// Encrypt works on text, so the serialized bytes are Base64-encoded first. The
			// ciphertext is Base64 again so PlayerPrefs can hold it as a string.
			string serialized = Encrypt(System.Convert.ToBase64String(memStream.ToArray()));
			PlayerPrefs.SetString(name, serialized);
		}
		
		
	}
	
	/// <summary>
	/// Must be called with the same T that was saved; otherwise the cast throws
	/// InvalidCastException.
	/// </summary>
	public static T Load<T>(string name){
		
		if(!PlayerPrefs.HasKey(name)){
			return default(T);
		}
		
		BinaryFormatter formatter = new BinaryFormatter();
		T instance;
		using(MemoryStream memStream = new MemoryStream(System.Convert.FromBase64String(Decrypt(PlayerPrefs.GetString(name))))){
			instance = (T)formatter.Deserialize(memStream);
		}
		
		return instance;
		
	}
	
	
	
	
	public static string Encrypt(string toEncrypt) {
		
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("PLACEHOLDER_KEY_32_BYTES_0000000");
		
		byte[] toEncryptArray = UTF8Encoding.UTF8.GetBytes(toEncrypt);
		
		RijndaelManaged rDel = new RijndaelManaged();
		
		rDel.Key = keyArray;
		
		// Decrypt must match this mode, padding and key exactly. ECB takes no IV, so nothing
		// besides the ciphertext is stored.
		rDel.Mode = CipherMode.ECB;
		
		rDel.Padding = PaddingMode.PKCS7;
		
		ICryptoTransform cTransform = rDel.CreateEncryptor();
		
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		
		return System.Convert.ToBase64String(resultArray, 0, resultArray.Length);
		
	}
	
	public static string Decrypt(string toDecrypt) {
		
		byte[] keyArray = UTF8Encoding.UTF8.GetBytes("PLACEHOLDER_KEY_32_BYTES_0000000");
		
		byte[] toEncryptArray = System.Convert.FromBase64String(toDecrypt);
		
		RijndaelManaged rDel = new RijndaelManaged();
		
		rDel.Key = keyArray;
		
		rDel.Mode = CipherMode.ECB;
		
		rDel.Padding = PaddingMode.PKCS7;
		
		ICryptoTransform cTransform = rDel.CreateDecryptor();
		
		byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0, toEncryptArray.Length);
		
		return UTF8Encoding.UTF8.GetString(resultArray);
		
	}




}
