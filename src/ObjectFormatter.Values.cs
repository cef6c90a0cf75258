/*
 * Turns a tree of strings, booleans, dictionaries, lists and numbers into JSON text, appending
 * everything to the single StringBuilder that the private constructor creates. SerializeValue
 * recurses into containers and sends strings and dictionary keys to SerializeString for quoting.
 */
using System.Collections;
using System.Text;

internal sealed partial class ObjectFormatter {
   private ObjectFormatter() {
      builder = new StringBuilder();
   }

   /// <summary>
   /// Writes the value as JSON text: null, booleans, strings quoted and escaped, dictionaries as
   /// objects keyed by their keys' text, other lists as arrays, and numbers through AppendNumber,
   /// which appends nothing for any other type.
   /// </summary>
   private void SerializeValue(object value) {
      if (value == null) {
         builder.Append("null");
      } else if (value is string text) {
         SerializeString(text);
      } else if (value is bool flag) {
         builder.Append(flag ? "true" : "false");
      } else if (value is IDictionary dictionary) {
         // Dictionaries are tested before lists, so a type that is both becomes an object. Keys go
         // through ToString, so two keys with the same text give a repeated name.
         builder.Append('{');
         // first keeps commas between entries only, so an empty dictionary gives {}.
         bool first = true;
         foreach (DictionaryEntry entry in dictionary) {
            if (!first) {
               builder.Append(',');
            }
            SerializeString(entry.Key.ToString());
            builder.Append(':');
            SerializeValue(entry.Value);
            first = false;
         }
         builder.Append('}');
      } else if (value is IList list) {
         builder.Append('[');
         for (int index = 0; index < list.Count; index++) {
            if (index > 0) {
               builder.Append(',');
            }
            SerializeValue(list[index]);
         }
         builder.Append(']');
      } else {
         AppendNumber(value);
      }
   }

   private void SerializeString(string text) {
      builder.Append('"');
      foreach (char c in text) {
         switch (c) {
            case '"': builder.Append("\\\""); break;
            case '\\': builder.Append("\\\\"); break;
            case '\b': builder.Append("\\b"); break;
            case '\f': builder.Append("\\f"); break;
            case '\n': builder.Append("\\n"); break;
            case '\r': builder.Append("\\r"); break;
            case '\t': builder.Append("\\t"); break;
            default:
               if (c < ' ') {
                  builder.Append("\\u").Append(((int)c).ToString("x4"));
               } else {
                  builder.Append(c);
               }
               break;
         }
      }
      builder.Append('"');
   }
}
