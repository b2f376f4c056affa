// Namespaces of Pavilion01's models that files import and take nothing from.
namespace Models.Pavilion01.Taste { }
namespace Models.Pavilion01.Collections { }
