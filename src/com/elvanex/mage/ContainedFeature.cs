/*
 * Serializable record holding one public string id and nothing else.
 */
namespace com.elvanex.mage
{
  using System;

  [Serializable()]
  public class ContainedFeature
  {
     public String id;
  }
}
