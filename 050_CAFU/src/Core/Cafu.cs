// The old spelling of CAFU's core namespace, which Models of Pavilion02 and 03 import and take nothing from.
namespace Cafu.Core { }
