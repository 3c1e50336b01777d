using dralaria.primitives.attributes;
using dralaria.primitives.consts;
using dralaria.primitives.poco;
using dralaria.primitives.poco.interfaces;
using System.ComponentModel.DataAnnotations;

namespace dralaria.driver.satel_ethma.module.impl.IUnitPanels
{
    /// <summary>
    /// The attribute ties this unit type to its UI tokens and its SVG image. The tokens must match
    /// what the front end registers.
    /// </summary>
    [ServiceNgAttr(ngToken: "SatelEthma", ngTokenFull: "satel_ethma", imageToken: "SatelEthma.svg", styleToken: "SatelEthma")]
    internal class SatelEthmaPanel : IxrarenUnit
    {
        #region -- Ctors --
        /// <summary>
        /// Adds no behaviour of its own. Every argument goes to IxrarenUnit, which takes name before
        /// unitType, unlike this constructor's own parameter order.
        /// </summary>
        public SatelEthmaPanel(string uid, string internalType, UnitType unitType, ISettings settings, string name)
           : base(uid, internalType, name, unitType, settings)
        {

        }

        #endregion -- Ctors --
    }
}
