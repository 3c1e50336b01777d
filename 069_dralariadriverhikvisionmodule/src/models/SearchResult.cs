namespace dralaria.driver.hikvision.module.models;

using System.Collections.Generic;
using System.Text.Json.Serialization;

/// <inheritdoc />
public record SearchResult
{
	/// <summary>
	///   The MatchList.
	/// </summary>
	private readonly List<Match> matchList;

	/// <summary>
	///   The ExistUnauth.
	/// </summary>
	private readonly bool existUnauth;

	/// <summary>
	///   The NumOfMatches.
	/// </summary>
	private readonly int numOfMatches;

	/// <summary>
	///   The TotalMatches.
	/// </summary>
	private readonly int totalMatches;

	/// <inheritdoc />
	public SearchResult(
		    List<Match> MatchList,
		    bool ExistUnauth,
		    int NumOfMatches,
		    int TotalMatches
	    )
	    {
		    // The list is kept by reference, not copied, so changes made to it by the caller show
		    // through this record.
		    matchList = MatchList;
		    existUnauth = ExistUnauth;
		    numOfMatches = NumOfMatches;
		    totalMatches = TotalMatches;
	    }

	/// <inheritdoc cref="matchList" />
	[JsonPropertyName("MatchList")]
	public List<Match> MatchList
	{
		// Record equality compares this list by reference, so two results with equal contents but
		// separate lists are not equal.
		get => matchList;
		init => matchList = value;
	}

	/// <inheritdoc cref="existUnauth" />
	[JsonPropertyName("existUnauth")]
	public bool ExistUnauth
	{
		get => existUnauth;
		init => existUnauth = value;
	}

	/// <inheritdoc cref="numOfMatches" />
	[JsonPropertyName("numOfMatches")]
	public int NumOfMatches
	{
		// Nothing here ties NumOfMatches to TotalMatches or to MatchList.Count; each holds
		// whatever the JSON gave.
		get => numOfMatches;
		init => numOfMatches = value;
	}

	/// <inheritdoc cref="totalMatches" />
	[JsonPropertyName("totalMatches")]
	public int TotalMatches
	{
		get => totalMatches;
		init => totalMatches = value;
	}

	/// <summary>
	///   Deconstructs the search result into its values.
	/// </summary>
	public void Deconstruct(
		out List<Match> MatchList,
		out bool ExistUnauth,
		out int NumOfMatches,
		out int TotalMatches
	)
	{
		// Hands out the same list instance held by this record, not a copy.
		MatchList = this.MatchList;
		ExistUnauth = this.ExistUnauth;
		NumOfMatches = this.NumOfMatches;
		TotalMatches = this.TotalMatches;
	}
}
