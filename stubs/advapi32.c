/* Stand-in for Windows' advapi32.dll, built as libadvapi32.so: the two calls that ProcessClass declares.
   LogonUser takes any account of this machine and hands back its uid as the token; domain and password
   are not checked. CreateProcessAsUser runs lpApplicationName as that account, detached by a double fork. */
#include <grp.h>
#include <pwd.h>
#include <unistd.h>
#include <sys/wait.h>

int LogonUser(const char *user, const char *domain, const char *password, int type, int provider, void **token)
{
	struct passwd *pw = user ? getpwnam(user) : 0;
	if (!pw)
		return 0;
	*token = (void *)(long)pw->pw_uid;
	return 1;
}

int CreateProcessAsUser(void *token, const char *app, const char *cmd, void *pattr, void *tattr, int inherit,
	unsigned flags, void *env, const char *dir, void *startup, void *info)
{
	struct passwd *pw = getpwuid((uid_t)(long)token);
	if (!pw || !app || access(app, X_OK) != 0)
		return 0;
	pid_t pid = fork();
	if (pid < 0)
		return 0;
	if (pid == 0)
	{
		if (fork() == 0)
		{
			if (!inherit)
				for (int fd = 3; fd < 1024; fd++)
					close(fd);
			if (setsid() >= 0 && setgroups(1, &pw->pw_gid) == 0 && setgid(pw->pw_gid) == 0
				&& setuid(pw->pw_uid) == 0 && (!dir || chdir(dir) == 0))
				execl(app, app, (char *)0);
		}
		_exit(127);
	}
	waitpid(pid, 0, 0);
	return 1;
}
