/*
 * Converts a Suprema door reference into a WSDoorId by copying its Id and Name.
 */
using AutoMapper;

using dralaria.driver.suprema.module.api;

namespace dralaria.driver.suprema.module.profile.converters{

  public class DoorIdConverter : ITypeConverter<Door_id2,WSDoorId>{

    public WSDoorId Convert(Door_id2 source, WSDoorId destination, ResolutionContext context) {
      // A null source gives null. A destination already supplied by the mapper is returned
      // unchanged, not filled.
      return source != null ?
        destination ??
        new WSDoorId{
          Id = source.Id,
          Name = source.Name
        }
        : default;
	  }
	}

}
