/*
 * Declares one method that returns a list of configuration tree nodes for an existing FusionRoot.
 */
using dralaria.driver.dea_security_fusion.module.impl.Entities;
using System.Collections.Generic;

namespace dralaria.driver.dea_security_fusion.module.impl.Managers.Interfaces
{
    public interface IDownloadConfigurationManager
    {
        public List<ConfigurationTreeNode> GetTreeConfiguration(FusionRoot oldRoot);
    }
}
