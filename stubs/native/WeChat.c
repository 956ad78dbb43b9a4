/* Stand-in for the chat client that ReStartWx restarts: a program named WeChat that waits until
 * it is killed. */
#include <unistd.h>

int main(void)
{
    for (;;)
        pause();
}
