using UnityEngine;

namespace GoogleMobileAds.Api
{
  /// <summary>
  /// The possible values for specifying a publisher-provided user's gender.
  /// </summary>
  public enum Gender
  {
    // Unknown gender.
    Unknown,

    // Male gender.
    Male,

    // Female gender.
    Female
  }
}
