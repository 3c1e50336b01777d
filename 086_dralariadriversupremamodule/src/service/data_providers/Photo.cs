using dralaria.boilerplate.data.model;

namespace dralaria.driver.suprema.module.service.data_providers{
  /// <summary>
  /// Wraps a photo held as text; the string is returned unchanged by both text accessors and is
  /// never decoded.
  /// </summary>
  record Photo(string Base64) : IResource {


    /// <summary>
    /// Returns the bytes of the text itself in the platform default encoding, not the decoded image
    /// bytes.
    /// </summary>
    public System.Span<byte> GetBinary(){
      return  System.Text.Encoding.Default.GetBytes(Base64);
	  }

    public string GetBase64(){
      return Base64;
	  }

    public ValueTask<Memory<byte>> GetBinaryAsync(CancellationToken token = default){
      return ValueTask.FromResult<Memory<byte>>(System.Text.Encoding.Default.GetBytes(Base64));
    }

    public ValueTask<string> GetBase64Async(CancellationToken token = default){
      return ValueTask.FromResult<string>(Base64);
    }
  }
}
