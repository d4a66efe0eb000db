// Named by a using (RechargeItem, UiboxerPropertyInfo) that takes nothing from them.
namespace Assets.Scripts.Sdk { }
namespace Message.Msg105 { }
