/*
 * Empty class: declares no base type, no members and no validation rules.
 */
namespace Brivimex.Service.Scm.Service.Validation
{
    public class StartArgumentsValidator
    {
    }
}
