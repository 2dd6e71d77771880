#!/usr/bin/env bash
# Web statistics job (012: AwStats, Webalizer, SmarterStats): Debian's awstats (with perl) and webalizer.
# Both are programs run per call, no daemon to start. SmarterStats' stand-in (stubs/SmarterStats) needs python3.
set -eu
command -v webalizer >/dev/null && [ -f /usr/lib/cgi-bin/awstats.pl ] && command -v perl >/dev/null || {
  apt-get install -y -q -o DPkg::Lock::Timeout=600 awstats webalizer perl >/dev/null 2>&1 ||
    { apt-get update -q -o DPkg::Lock::Timeout=600 >/dev/null && apt-get install -y -q -o DPkg::Lock::Timeout=600 awstats webalizer perl >/dev/null; }
}
command -v webalizer >/dev/null && perl -c /usr/lib/cgi-bin/awstats.pl >/dev/null 2>&1
