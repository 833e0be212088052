// Stand-in for the maker's framework: request kinds; 1 asks for active employees only.
namespace SharedKernel.HR.Helper;

public enum RequestClassificationEnum
{
    FingerPrint = 1,
}
