/*
 * Declares an empty public class in this namespace, with no members.
 */
using System.Resources;
using Microsoft.Extensions.Localization;

namespace dralaria.primitives
{
    public class CoreErrorResources
    {

    }
}
