/*
 * Routes both conversions through HikvisionDataConverter, so mapping a UserInfo needs levels and
 * identifiers in the context items.
 */
using dralaria.boilerplate.data.model;
using AutoMapper;
using HikSDKWrapper.isapi.models;

namespace dralaria.driver.hikvision.acs.module.mapper
{
    internal class HikvisionProfile : Profile
    {
        public HikvisionProfile()
        {
            CreateMap<UserInfo, Person>().ConvertUsing<HikvisionDataConverter>();
            CreateMap<FingerPrintItem, IIdentifier>().ConvertUsing<HikvisionDataConverter>();
        }
    }
}
