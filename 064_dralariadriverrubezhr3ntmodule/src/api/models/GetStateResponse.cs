namespace dralaria.driver.rubezh_r3_nt.module.api.models;

/// <summary>
/// The state categories of one device or region as a poll of the active project reads them.
/// </summary>
public record GetStateResponse(
    string Id,
    string projectId,
    string name,
    GeneralStateCategoryView generalStateView,
    List<ActiveStateViews> activeStateViews);

public record GetStateResponses(List<GetStateResponse> states);
