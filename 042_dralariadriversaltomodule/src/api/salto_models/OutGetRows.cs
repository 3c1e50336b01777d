/*
 * Builds the parameter XML fragment for a row query: the entity name, the row limit and, only when
 * the start row has fields, a nested starting row.
 */
using System.Text;

namespace dralaria.driver.salto.module.api.salto_models;

public class OutGetRows
{
    public const int MAX_COUNT = 1024;
    public const string TAG_ENTITY_NAME = "DBEntityName";
    public const string TAG_MAX_ROW = "MaxRows";
    public const string TAG_STARTED_FROM_ROW = "StartingFromRow";
    public const string CMD_GET_ROW = "Dataset.GetRows";
    public const string CMD_DATASET_ENCODERS = "Dataset_encoders";

    private string _dbEntityName;
    public string DbEntityName { get => _dbEntityName; set => _dbEntityName = value; }

    private int _maxRow;
    public int MaxRow { get => _maxRow; set => _maxRow = value; }

    private SaltoRow _startedFromRow = new SaltoRow();
    public SaltoRow StartedFromRow { get => _startedFromRow; set => _startedFromRow = value; }

    /// <summary>
    /// For entity A, MaxRow 10 and an empty start row, the result is
    /// &lt;DBEntityName&gt;A&lt;/DBEntityName&gt;&lt;MaxRows&gt;10&lt;/MaxRows&gt;. MaxRow is
    /// written as set, and nothing here bounds it by MAX_COUNT.
    /// </summary>
    public string GetParams()
    {
        StringBuilder retVal = new StringBuilder();

        retVal.AppendFormat("<{0}>{1}</{0}>", TAG_ENTITY_NAME, _dbEntityName);
        retVal.AppendFormat("<{0}>{1}</{0}>", TAG_MAX_ROW, _maxRow);
        if (!_startedFromRow.IsEmptry)
            retVal.AppendFormat("<{0}>{1}</{0}>", TAG_STARTED_FROM_ROW, _startedFromRow.GetParams());

        return retVal.ToString();
    }
}
