/*
 * Describes one titer record: a unit id, number, name, timestamp and keyed data, plus its XML
 * rendering.
 */
namespace dralaria.lib.data_titrator.model;

public interface ITiter
{
   string UnitUid
   {
      get;
   }

   string TiterNumber
   {
      get;
   }

   string TiterName
   {
      get;
   }

   DateTime TimeStamp
   {
      get;
   }

   IReadOnlyDictionary<string, object> Data
   {
      get;
   }

   string CreateXml();
}
