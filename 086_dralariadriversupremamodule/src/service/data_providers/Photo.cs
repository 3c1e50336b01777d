using dralaria.boilerplate.data.model;

namespace dralaria.driver.suprema.module.service.data_providers{
  /// <summary>
  /// Wraps a photo held as base64 text; both text accessors return the string unchanged and both
  /// binary ones decode it.
  /// </summary>
  record Photo(string Base64) : IResource {


    /// <summary>
    /// Returns the decoded image bytes.
    /// </summary>
    public System.Span<byte> GetBinary(){
      return  System.Convert.FromBase64String(Base64);
	  }

    public string GetBase64(){
      return Base64;
	  }

    public ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token = default){
      return ValueTask.FromResult<Memory<byte>>(System.Convert.FromBase64String(Base64));
    }

    public ValueTask<string> GetBase64Async(CancellationToken token = default){
      return ValueTask.FromResult<string>(Base64);
    }
  }
}
