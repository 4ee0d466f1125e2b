/*
 * Wraps a serialized JSON text in one property so it can be returned as an object.
 */
namespace LiquidClassLibraryJsonConverter.Response
{
    public class JsonResponse
    {
        public string JsonString { get; set; }

        public JsonResponse() { }
    }
}
