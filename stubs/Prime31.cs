// Stand-in for the Prime31 plug-ins: malltbuttons names their namespace and uses none of it.
namespace Prime31
{
}
