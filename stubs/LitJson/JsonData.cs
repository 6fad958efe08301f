// Small replacement for LitJson (not LitJson's code): the members that the game's scripts call,
// handing the parsing and the writing on to System.Text.Json.
using System.Text.Json.Nodes;

namespace LitJson {
    public class JsonData {
        readonly JsonNode node;

        public JsonData() : this(new JsonObject()) { }
        internal JsonData(JsonNode node) { this.node = node; }

        public JsonData this[string key] {
            // A missing key wraps null here, where LitJson throws KeyNotFoundException.
            get => new JsonData(node[key]);
            set => node[key] = value.node;
        }

        public static implicit operator JsonData(string value) => new JsonData(JsonValue.Create(value));

        public string ToJson() => node.ToJsonString();

        // A value's text ("loginback", "true"); an object or array as JSON.
        public override string ToString() => node.ToString();
    }

    public static class JsonMapper {
        public static JsonData ToObject(string json) => new JsonData(JsonNode.Parse(json));
    }
}
