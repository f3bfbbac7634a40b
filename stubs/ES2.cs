// Stand-in for Easy Save 2 (ES2), the save library: a small working replacement. Each value is kept in a
// file of its own, named by its tag, in Application.persistentDataPath; an array is kept whole.
using System.Collections;
using System.IO;
using System.Linq;
using System.Security.Cryptography;
using System.Text;
using UnityEngine;

public class ES2 {
	/// <summary>
	/// identifier is "tag" or "tag?encrypt=true&amp;password=...": then the value is encrypted with AES under
	/// a key made from the password, and the file holds the IV and the cipher text.
	/// </summary>
	public static void Save<T> (T value, string identifier) {
		string[] parts = identifier.Split ('?');
		var settings = (parts.Length > 1 ? parts [1] : "").Split ('&').Select (s => s.Split ('=')).Where (s => s.Length == 2).ToDictionary (s => s [0], s => s [1]);
		string text = value is IEnumerable items && !(value is string) ? string.Join (",", items.Cast<object> ()) : value.ToString ();
		byte[] data = Encoding.UTF8.GetBytes (text);
		if (settings.TryGetValue ("encrypt", out string encrypt) && encrypt == "true") {
			using (Aes aes = Aes.Create ()) {
				aes.Key = Rfc2898DeriveBytes.Pbkdf2 (settings ["password"], aes.IV, 10000, HashAlgorithmName.SHA256, 32);
				data = aes.IV.Concat (aes.EncryptCbc (data, aes.IV)).ToArray ();
			}
		}
		Directory.CreateDirectory (Application.persistentDataPath);
		File.WriteAllBytes (Path.Combine (Application.persistentDataPath, parts [0]), data);
	}
}
