// Stand-in for the single-file MiniJSON serializer: hands serializing on to Newtonsoft.Json.
using Newtonsoft.Json;

namespace MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}
	}
}
