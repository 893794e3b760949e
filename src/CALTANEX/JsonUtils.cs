/*
 * Deserializes JSON into a requested type and reports the outcome through callbacks instead of
 * return values or exceptions. The generic overload casts the result and forwards to the
 * Type-based one, which ignores JSON members the type lacks and applies any supplied converters.
 * Serialize is a plain Newtonsoft pass-through.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Newtonsoft.Json.Serialization;

namespace RENNOTIA.Foundation.CALTANEX {
	public static class JsonUtils {

		public static void JsonDeserializer<T>(string jsonString, Action<T> onSuccess, Action<string> onError, IList<JsonConverter> converters = null) {
			JsonDeserializer(jsonString, typeof(T), (result) => {
				onSuccess((T)result);
				return;
			}, onError, converters);
		}

		public static void JsonDeserializer(string jsonString, Type type, Action<object> onSuccess, Action<string> onError, IList<JsonConverter> converters = null) {
			object resultData = null;
			string errorString = "Json parsed to null";

			try {
				var settings = new JsonSerializerSettings {
					MissingMemberHandling = MissingMemberHandling.Ignore,
					Converters = converters
				};
				resultData = JsonConvert.DeserializeObject(jsonString, type, settings);
			}
			catch (Exception e) {
				errorString = e.Message;
			}

			// Exactly one callback runs. A null result, as from the literal null, keeps the
			// default message, and a parse exception replaces it with its own text. onSuccess runs
			// outside the try, so anything it throws reaches the caller.
			if (resultData != null) {
				onSuccess(resultData);
			}
			else {
				onError(errorString);
			}
		}

		public static string Serialize(object value) {
			return JsonConvert.SerializeObject(value);
		}
	}
}
