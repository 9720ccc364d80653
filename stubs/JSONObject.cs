// Replacement for JSONObject: parsing hands on to System.Text.Json.
using System.Text.Json;

public class JSONObject {
	readonly JsonElement value;

	public JSONObject(string str) {
		using (JsonDocument document = JsonDocument.Parse(str))
			value = document.RootElement.Clone();
	}

	JSONObject(JsonElement value) {
		this.value = value;
	}

	public JSONObject GetField(string name) {
		JsonElement field;
		return value.ValueKind == JsonValueKind.Object && value.TryGetProperty(name, out field) ? new JSONObject(field) : null;
	}

	// The value's JSON text: a string keeps its quotes.
	public override string ToString() {
		return value.GetRawText();
	}
}
