/*
 * Declares getting an object ID from message or dictionary parameters, and sending a message.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using DRAREREX.Misc;

namespace dralaria.driver.rubezh_strazh.module.run.Utils
{
    interface ICoreHelperProcessor
    {

        string GetObjectId(Msg parms);

        string GetObjectId<T>(IDictionary<string, object> parms);

        ValueTask SendMessage(Msg msg);
    }
}
