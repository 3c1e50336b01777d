namespace dralaria.driver.axis.module.api.requests.AccessControlService.GetCredentialListData;

// https://www.axis.com/partner_pages/vapix_library/#/subjects/t10037719/section/t10010001/display?section=t10010001-t10003428&method=getCredentialList
// https://www.axis.com/partner_pages/vapix_library/#/subjects/t10037719/section/t10010001/display?section=t10010001-t10016753
// Conclusion: cannot query for a single credential
public record PacsaxisGetCredentialList
{
}
