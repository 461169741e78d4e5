/*
 * Enumerates database check states, with DBUnknown as the default value zero.
 */
namespace Robo2DB
{
  public enum DBCheckState
  {
    DBUnknown,
    DBOK,
    DBOlder,
    DBNewer,
    DBError,
    OleDBError,
  }
}
