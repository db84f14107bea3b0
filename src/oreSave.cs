using System;
using UnityEngine;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

/// <summary>
/// Saves objects to PlayerPrefs.
/// convert the Object before to base64, 
/// size is so increased by about 1.33 times. 
/// I do not recommend is save the image.
/// </summary>
public class oreSave : MonoBehaviour
{
	/// <summary>
	/// セーブする。
	/// </summary>
	/// <returns><c>true</c>, セーブ成功 <c>false</c> セーブ失敗 .</returns>
	/// <param name="prefKey">Pref key.</param>
	/// <param name="obj">Object.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static  bool Save<T>(string prefKey, T obj) {
		// メモリストリーム
		MemoryStream stream = new MemoryStream ();

		// フォーマッタ
		BinaryFormatter formatter = new BinaryFormatter ();

		// Stream内の値をシリアライズ
		formatter.Serialize (stream, obj);

		// 上記値をBase64に変換
		string value = System.Convert.ToBase64String (stream.ToArray ());

		// Only PlayerPrefsException is caught, for example when storage is full; serialization
		// errors above still throw.
		try {
			// PlayerPreferencesにセーブ
			PlayerPrefs.SetString (prefKey, value);
		} catch (PlayerPrefsException) {
			return false;
		}

		return true;
	}

	/// <summary>
	/// セーブされてるデータを返す
	/// </summary>
	/// <returns>The load.</returns>
	/// <param name="prefKey">Pref key.</param>
	/// <typeparam name="T">The 1st type parameter.</typeparam>
	public static T Load<T>(string prefKey) {

		// データがあるかどうかチェック
		if (!PlayerPrefs.HasKey (prefKey)) {
			// A missing key gives default(T), null for reference types, so callers cannot tell it
			// from a saved null.
			return default(T) ;
		}

		// フォーマッタ
		BinaryFormatter formatter = new BinaryFormatter ();
		// The binder limits which types the stored bytes may create.
		formatter.Binder = new SaveBinder ();

		// セーブされている値を取得
		string value = PlayerPrefs.GetString (prefKey);

		// 取得した値を配列化
		MemoryStream stream = new MemoryStream (System.Convert.FromBase64String (value));

		// ストリームを使用して値を取得
		T obj = (T)formatter.Deserialize (stream);

		// セーブされていた値を返す
		return obj;
	}

	// 読み込み可能な型を制限する
	sealed class SaveBinder : SerializationBinder {
		/// <summary>
		/// The lookup must resolve here and pass IsAllowed; anything unknown aborts the whole Load
		/// with SerializationException.
		/// </summary>
		public override Type BindToType (string assemblyName, string typeName) {
			Type type = Type.GetType (typeName + ", " + assemblyName, false);
			if (type == null || !IsAllowed (type)) {
				throw new SerializationException ("Type not allowed: " + typeName);
			}
			return type;
		}

		/// <summary>
		/// Allowed types are this game's own types and, from the core library, primitives, enums,
		/// string, decimal, DateTime, TimeSpan and generic collections. Arrays and generic
		/// arguments are checked recursively, and delegates are always refused.
		/// </summary>
		static bool IsAllowed (Type type) {
			if (type.IsArray) return IsAllowed (type.GetElementType ());
			if (type.IsGenericType) {
				foreach (Type arg in type.GetGenericArguments ()) {
					if (!IsAllowed (arg)) return false;
				}
				type = type.GetGenericTypeDefinition ();
			}
			if (typeof(Delegate).IsAssignableFrom (type)) return false;
			if (type.Assembly == typeof(oreSave).Assembly) return true;
			if (type.Assembly != typeof(object).Assembly) return false;
			return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal)
				|| type == typeof(DateTime) || type == typeof(TimeSpan)
				|| type.Namespace == "System.Collections.Generic";
		}
	}
}
