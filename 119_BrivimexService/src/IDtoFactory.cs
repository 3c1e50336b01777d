/*
 * Declares asynchronous conversion of a model to a DTO, with an optional culture.
 */
using System.Globalization;
using System.Threading.Tasks;

namespace Brivimex.Service
{
   public interface IDtoFactory<TModel, TDto>
   {
      Task<TDto> ToDto(TModel model, CultureInfo culture = null);
   }
}
