/*
 * Kinds of panel message; Unknown is zero, the default value.
 */
namespace dralaria.driver.risco.module.protocol
{
  enum MsgType
  {
    Unknown = 0,
    Cmd,
    Read,
    Write,
  }
}
