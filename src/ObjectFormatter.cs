/*
 * Turns an object into text with a StringBuilder. Format makes a new formatter on each call, so
 * nothing carries over between calls, and it returns whatever SerializeValue appended.
 */
using System.Text;

internal sealed partial class ObjectFormatter {
   private StringBuilder builder;

   public static string Format(object value) {
      ObjectFormatter formatter = new ObjectFormatter();
      formatter.SerializeValue(value);
      return formatter.builder.ToString();
   }

   /// <summary>
   /// Only the eleven built-in numeric types match. Null, bool, char and boxed enums append
   /// nothing, and ToString uses the current culture, so 1.5f may appear as 1,5.
   /// </summary>
   private void AppendNumber(object value) {
      if (value is float || value is int || value is uint || value is long || value is double || value is sbyte ||
          value is byte || value is short || value is ushort || value is ulong || value is decimal) {
         this.builder.Append(value.ToString());
      }
   }

   private void AppendNumberValue(object value) {
      if (value is float || value is int || value is uint || value is long || value is double || value is sbyte ||
          value is byte || value is short || value is ushort || value is ulong || value is decimal) {
         this.builder.Append(value.ToString());
      }
   }

   private void AppendNumericText(object value) {
      if (value is float || value is int || value is uint || value is long || value is double || value is sbyte ||
          value is byte || value is short || value is ushort || value is ulong || value is decimal) {
         this.builder.Append(value.ToString());
      }
   }
}
