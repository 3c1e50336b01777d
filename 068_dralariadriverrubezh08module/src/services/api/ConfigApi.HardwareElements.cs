/*
 * Chooses a byte hardware-element value for a pairing of a hidNode unit and a tco unit by
 * dispatching twice: first on which ITco interface the tco unit implements, then on which ISu
 * interface the hidNode implements. Each recognised pair hands the cast tco unit to a static
 * getter in the matching Tco*PropertyExtensions class and returns its byte. Any pair with no
 * matching arm returns the caller's defaultHwElement instead. The method reads no fields and keeps
 * no state, so call order does not matter.
 */
using dralaria.driver.rubezh_08.module.consts;
using dralaria.driver.rubezh_08.module.extensions;
using dralaria.driver.rubezh_08.module.interfaces;
using dralaria.driver.rubezh_08.module.services.api.interfaces;
using dralaria.driver.rubezh_08.module.services.api.models;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Localization;
using System.Runtime.CompilerServices;

namespace dralaria.driver.rubezh_08.module.services.api
{
    internal partial class ConfigApi : IConfigApi
    {
        /// <summary>
        /// The checks run in a fixed order and the first ITco interface that matches decides the
        /// result, so a unit implementing several of these interfaces is handled by the earliest
        /// block. A null tcoUnit matches no `is` pattern and falls through to the final return of
        /// defaultHwElement.
        /// </summary>
        internal byte GetHwElement(ISuUnit hidNode, ITcoUnit tcoUnit, byte defaultHwElement)
        {
            // For example, an alarm unit paired with an ISuSkau01Unit node returns
            // GetMixEhwSkau01Address(alarm). The same alarm paired with a node type not listed
            // here returns defaultHwElement.
            if (tcoUnit is ITcoAlarmUnit alarm)
            {
                // Switch arms are tested top to bottom, so a hidNode implementing more than one
                // listed ISu interface takes the first matching arm. A null hidNode matches no
                // type pattern and reaches the discard arm, which returns defaultHwElement.
                return hidNode switch
                {
                    ISuNcTrain01Unit => TcoAlarmPropertyExtensions.GetMixEhwNctrain01Train(alarm),
                    ISuNcTrain02Unit => TcoAlarmPropertyExtensions.GetMixEhwNctrain02Train(alarm),
                    ISuNcTrain03Unit => TcoAlarmPropertyExtensions.GetMixEhwNctrain03_8Train(alarm),
                    ISuNcTrain04Unit => TcoAlarmPropertyExtensions.GetMixEhwNctrain04Train(alarm),
                    ISuNclb01Unit => TcoAlarmPropertyExtensions.GetMixEhwNclb01Train(alarm),
                    ISuSkau01Unit => TcoAlarmPropertyExtensions.GetMixEhwSkau01Address(alarm),
                    ISuR020Unit => TcoAlarmPropertyExtensions.GetMixEhwR020Train(alarm),
                    ISuSku01Unit => TcoAlarmPropertyExtensions.GetMixEhwSku01Train(alarm),
                    _ => defaultHwElement
                };
            }
            // The panic block has the same eight node arms as the alarm block, but each arm reads
            // through the panic-specific getter.
            if (tcoUnit is ITcoPanicUnit panic)
            {
                return hidNode switch
                {
                    ISuNcTrain01Unit => TcoPanicPropertyExtensions.GetMixEhwNctrain01Train(panic),
                    ISuNcTrain02Unit => TcoPanicPropertyExtensions.GetMixEhwNctrain02Train(panic),
                    ISuNcTrain03Unit => TcoPanicPropertyExtensions.GetMixEhwNctrain03_8Train(panic),
                    ISuNcTrain04Unit => TcoPanicPropertyExtensions.GetMixEhwNctrain04Train(panic),
                    ISuNclb01Unit => TcoPanicPropertyExtensions.GetMixEhwNclb01Train(panic),
                    ISuSkau01Unit => TcoPanicPropertyExtensions.GetMixEhwSkau01Address(panic),
                    ISuR020Unit => TcoPanicPropertyExtensions.GetMixEhwR020Train(panic),
                    ISuSku01Unit => TcoPanicPropertyExtensions.GetMixEhwSku01Train(panic),
                    _ => defaultHwElement
                };
            }
            // The fire block mirrors the alarm and panic blocks: the same eight node types, with
            // fire-specific getters.
            if (tcoUnit is ITcoFireUnit fire)
            {
                return hidNode switch
                {
                    ISuNcTrain01Unit => TcoFirePropertyExtensions.GetMixEhwNctrain01Train(fire),
                    ISuNcTrain02Unit => TcoFirePropertyExtensions.GetMixEhwNctrain02Train(fire),
                    ISuNcTrain03Unit => TcoFirePropertyExtensions.GetMixEhwNctrain03_8Train(fire),
                    ISuNcTrain04Unit => TcoFirePropertyExtensions.GetMixEhwNctrain04Train(fire),
                    ISuNclb01Unit => TcoFirePropertyExtensions.GetMixEhwNclb01Train(fire),
                    ISuSkau01Unit => TcoFirePropertyExtensions.GetMixEhwSkau01Address(fire),
                    ISuR020Unit => TcoFirePropertyExtensions.GetMixEhwR020Train(fire),
                    ISuSku01Unit => TcoFirePropertyExtensions.GetMixEhwSku01Train(fire),
                    _ => defaultHwElement
                };
            }
            // The techno block has one more arm than the alarm, panic and fire blocks. It also
            // accepts ISuSkas01Unit nodes, for nine arms in total.
            if (tcoUnit is ITcoTechnoUnit techno)
            {
                return hidNode switch
                {
                    ISuNcTrain01Unit => TcoTechnoPropertyExtensions.GetMixEhwNctrain01Train(techno),
                    ISuNcTrain02Unit => TcoTechnoPropertyExtensions.GetMixEhwNctrain02Train(techno),
                    ISuNcTrain03Unit => TcoTechnoPropertyExtensions.GetMixEhwNctrain03_8Train(techno),
                    ISuNcTrain04Unit => TcoTechnoPropertyExtensions.GetMixEhwNctrain04Train(techno),
                    ISuNclb01Unit => TcoTechnoPropertyExtensions.GetMixEhwNclb01Train(techno),
                    ISuSkau01Unit => TcoTechnoPropertyExtensions.GetMixEhwSkau01Address(techno),
                    ISuR020Unit => TcoTechnoPropertyExtensions.GetMixEhwR020Train(techno),
                    ISuSku01Unit => TcoTechnoPropertyExtensions.GetMixEhwSku01Train(techno),
                    ISuSkas01Unit => TcoTechnoPropertyExtensions.GetTechnoEhwSkas01Train(techno),
                    _ => defaultHwElement
                };
            }
            // The ed block uses its own set of node types, none of them the NcTrain or Nclb01
            // types. For example, an ed unit on an ISuPu02Unit node returns GetEdEhwPu02Led(ed),
            // while the same unit on an ISuNcTrain01Unit node returns defaultHwElement.
            if (tcoUnit is ITcoEdUnit ed)
            {
                return hidNode switch
                {
                    ISuBcpUnit => TcoEdPropertyExtensions.GetEdBcphwelementRelayLed(ed),
                    ISuPu02Unit => TcoEdPropertyExtensions.GetEdEhwPu02Led(ed),
                    ISuNced01Unit => TcoEdPropertyExtensions.GetEdEhwNced01Relay(ed),
                    ISuNced02Unit => TcoEdPropertyExtensions.GetEdEhwNced02Relay(ed),
                    ISuSkau01Unit => TcoEdPropertyExtensions.GetEdEhwSkau01Address(ed),
                    ISuCrd02Unit => TcoEdPropertyExtensions.GetEdEhwCrd02Out(ed),
                    ISuR020Unit => TcoEdPropertyExtensions.GetEdEhwR020Relay(ed),
                    ISuPuo03Unit => TcoEdPropertyExtensions.GetEdEhwPuo03Out(ed),
                    ISuSku01Unit => TcoEdPropertyExtensions.GetEdEhwSku01Relay(ed),
                    _ => defaultHwElement
                };
            }
            // The ap block resolves only four node types; it covers ISuSk01Unit, which the earlier
            // blocks do not include.
            if (tcoUnit is ITcoApUnit ap)
            {
                return hidNode switch
                {
                    ISuSk01Unit => TcoApPropertyExtensions.GetApEhwSk01Crd(ap),
                    ISuCrd02Unit => TcoApPropertyExtensions.GetApEhwCrd02Cardreader(ap),
                    ISuR020Unit => TcoApPropertyExtensions.GetApEhwR020Reader(ap),
                    ISuSku01Unit => TcoApPropertyExtensions.GetApEhwSku01Reader(ap),
                    _ => defaultHwElement
                };
            }
            // The terminal block covers the four node types of the ap block plus ISuPuo03Unit and
            // ISuPu02Unit.
            if (tcoUnit is ITcoTerminalUnit terminal)
            {
                return hidNode switch
                {
                    ISuSk01Unit => TcoTerminalPropertyExtensions.GetTerminalEhwSk01Crd(terminal),
                    ISuCrd02Unit => TcoTerminalPropertyExtensions.GetTerminalEhwCrd02Cardreader(terminal),
                    ISuR020Unit => TcoTerminalPropertyExtensions.GetTerminalEhwR020Reader(terminal),
                    ISuSku01Unit => TcoTerminalPropertyExtensions.GetTerminalEhwSku01Reader(terminal),
                    ISuPuo03Unit => TcoTerminalPropertyExtensions.GetTerminalEhwPuo03Terminal(terminal),
                    ISuPu02Unit => TcoTerminalPropertyExtensions.GetTerminalEhwPu02Terminal(terminal),
                    _ => defaultHwElement
                };
            }
            // The sluice block has a single arm, so only an ISuSk01Unit node gives a value other
            // than defaultHwElement.
            if (tcoUnit is ITcoSluiceUnit sluice)
            {
                return hidNode switch
                {
                    ISuSk01Unit => TcoSluicePropertyExtensions.GetSluiceEhwSk01Crd(sluice),
                    _ => defaultHwElement
                };
            }
            // The aspt block has a single arm, so only an ISuSkup01Unit node gives a value other
            // than defaultHwElement.
            if (tcoUnit is ITcoAsptUnit aspt)
            {
                return hidNode switch
                {
                    ISuSkup01Unit => TcoAsptPropertyExtensions.GetAsptEhwSkup01Out(aspt),
                    _ => defaultHwElement
                };
            }
            // This return is reached only when tcoUnit implements none of the checked interfaces
            // or is null.
            return defaultHwElement;
        }
    }
}
