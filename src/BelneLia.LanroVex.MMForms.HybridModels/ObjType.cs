/*
 * Numbers object kinds from otAll as 0 through otOther as 7.
 */
namespace BelneLia.LanroVex.MMForms.HybridModels
{
  public enum ObjType
  {
    otAll = 0,
    otBlock = 1,
    otStream = 2,
    otUtility = 3,
    otProperty = 4,
    otReactions = 5,
    otCosting = 6,
    otOther = 7,
  }
}
