/*
 * Holds one titer as a mutable value type and renders it as an XML block. CreateXml turns each
 * Data entry into a child element and then appends four fixed elements built from the other
 * properties. DataTitrator calls it to get the text it sends.
 */
using System.Xml.Linq;

namespace dralaria.lib.data_titrator.model;

public record struct Titer : ITiter
{
   #region CONSTRUCTOR

   public Titer(
      string                          UnitUid,
      string                          TiterNumber,
      string                          TiterName,
      DateTime                        TimeStamp,
      IReadOnlyDictionary<string, object> Data)
   {
      this.UnitUid     = UnitUid;
      this.TiterNumber = TiterNumber;
      this.TiterName   = TiterName;
      this.TimeStamp   = TimeStamp;
      this.Data        = Data;
   }

   #endregion

   #region PROPERTY

   public string UnitUid
   {
      get;
      set;
   }

   public string TiterNumber
   {
      get;
      set;
   }

   public string TiterName
   {
      get;
      set;
   }

   public DateTime TimeStamp
   {
      get;
      set;
   }

   public IReadOnlyDictionary<string, object> Data
   {
      get;
      set;
   }

   #endregion

   #region API

   public string CreateXml()
   {
      // Data entries come first, in dictionary enumeration order, followed by the four fixed
      // elements. Each key must be a valid XML name or XElement throws. A null Data, as in
      // default(Titer), makes Select throw. TimeStamp is formatted with the current culture.
      return new XElement("TransactionBlock",
                       Data.Select(kv => new XElement(kv.Key, kv.Value)),
                       
                          new XElement("TransactionTimestamp", TimeStamp.ToString()),
                          new XElement("FunctionNumber",       TiterNumber),
                          new XElement("FunctionName",         TiterName),
                          new XElement("Terminal",             UnitUid))
                      .ToString();
   }

   /// <summary>
   /// Uses the constructor's parameter order, so a Titer can be taken apart positionally.
   /// </summary>
   public readonly void Deconstruct(
      out string                          UnitUid,
      out string                          TiterNumber,
      out string                          TiterName,
      out DateTime                        TimeStamp,
      out IReadOnlyDictionary<string, object> Data)
   {
      UnitUid     = this.UnitUid;
      TiterNumber = this.TiterNumber;
      TiterName   = this.TiterName;
      TimeStamp   = this.TimeStamp;
      Data        = this.Data;
   }

   #endregion
}
