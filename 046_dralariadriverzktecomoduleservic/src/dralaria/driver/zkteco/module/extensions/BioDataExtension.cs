/*
 * Turns a batch of biometric records from a device into repository models, linking each one to a
 * stored person through its Pin. Lookups run one after another, and the result keeps the input
 * order.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using dralaria.driver.zkteco.module.services.repository;
using dralaria.driver.zkteco.module.services.repository.models;
using dralaria.driver.zkteco.module.services.server.models;

namespace dralaria.driver.zkteco.module.extensions;

public static class BioDataExtension
{
    public static async ValueTask<List<ZkTecoBioData>> ToRepoModels(this BiodataCompose biodataCompose, 
        IZkTecoRepository repository, CancellationToken token)
    {
        var data = biodataCompose.Data.ToArray();
        var repoModels = new List<ZkTecoBioData>();
        foreach (var biodata in data)
        {
            var p = await repository.GetPersonById(biodata.Pin, token);
            // Records whose Pin matches no stored person are dropped silently, so the list may be
            // shorter than the input, or empty.
            if (p == null) continue;
            var repoModel = new ZkTecoBioData {
                UserUid = p.Uid,
                Pin = biodata.Pin,
                No = biodata.No,
                Index = biodata.Index,
                Valid = biodata.Valid,
                Duress = biodata.Duress,
                Type = biodata.Type,
                MajorVer = biodata.MajorVer,
                MinorVer = biodata.MinorVer,
                Format = biodata.Format,
                BioData = biodata.BioData
            };
            repoModels.Add(repoModel);
        }

        return repoModels;
    }
}
