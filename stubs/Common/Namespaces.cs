// Stand-in for the maker's shared framework: namespaces that the scripts import and use nothing from.
namespace Common.Money { }
namespace Common.Localization { }
namespace Common.ApiConnection { }
namespace Common.PlayReview { }
namespace Common.PortalConnection { }
namespace Common.Notifications { }
namespace Common.Cloud.Callbacks { }
namespace Common.Dailydeal { }
namespace Common.Managers.Analytics { }
namespace States.Award { }
