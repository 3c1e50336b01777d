/*
 * Turns a unit's status string into event names and current states.
 */
namespace dralaria.driver.risco.module.logic
{
  interface IStatusEvaluator
  {
    string DefaultState { get; }
    string[] State { get; }
    IEnumerable<string> EvaluateEvents(string newStatus);
    bool UpdateState(string newStatus);
  }
}
