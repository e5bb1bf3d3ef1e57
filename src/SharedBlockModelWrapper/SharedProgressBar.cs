using SharedUtilitiesManaged;

namespace SharedBlockModelWrapper
{
}
