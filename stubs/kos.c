/* Stand-in for the KOS programs, built as KOSMain.exe and KOSkh.exe: it just keeps running until it is ended. */
#include <unistd.h>

int main(void)
{
	for (;;)
		pause();
}
