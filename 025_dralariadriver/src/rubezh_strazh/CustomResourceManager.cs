using System.Globalization;
using System.Resources;

using Microsoft.Extensions.Localization;

namespace dralaria.driver.rubezh_strazh {
    // класс CustomResourceManager необходим, поскольку messages.Designer
    // является внутренним классом, поэтому работать с ним сразу нельзя
    // необходимо взаимодействовать с ним через общедоступную обертку

    class CustomResourceManager : ResourceManager {

        private IStringLocalizer _localizer;

        public CustomResourceManager(IStringLocalizer localizer) {

            _localizer = localizer;

        }

        /// <summary>
        /// Uses CurrentCulture rather than CurrentUICulture, so texts follow the thread's
        /// formatting culture.
        /// </summary>
        public override string GetString(string name) {

            return GetString(name, CultureInfo.CurrentCulture);

        }

        /// <summary>
        /// Every lookup goes to the injected localizer, so this manager's own resource sets are
        /// never read; the culture argument is passed through unchanged.
        /// </summary>
        public override string GetString(string name, CultureInfo culture) {

            return _localizer.GetString(name, culture);

        }

    }

}
