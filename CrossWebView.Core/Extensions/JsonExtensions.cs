/*
 * Serializes any value, null included, to JSON with the default serializer options.
 */
using System.Text.Json;

namespace CrossWebView.Core.Extensions;

public static class JsonExtensions
{
    public static string ToJson(this object? value) => JsonSerializer.Serialize(value);
}
