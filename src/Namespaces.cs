// Namespaces that scripts import but take nothing from.
namespace EventCenter { }
namespace ExtensionMethods { }
namespace milaTor.CarIn { }
