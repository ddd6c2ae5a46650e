#!/bin/bash
# End-to-end test of Recombine Rows, run from the project's root under `xvfb-run -a`.
exe=src/RecombineRows/bin/Debug/net48/RecombineRows.exe
passed=0 failed=0

# run NAME STATUS CLIPBOARD [TEXT]: puts TEXT, if given, on the Clipboard, runs the program, reads
# the Clipboard while its message box is open, closes the box and checks that the box came, the exit
# status and the Clipboard.
run() {
  [ $# -gt 3 ] && printf %b "$4" | xclip -selection clipboard -i >/dev/null 2>&1
  mono "$exe" & local pid=$!
  local window=$(timeout 30 xdotool search --sync --name "Recombine Rows" 2>/dev/null | head -n 1)
  local got=$(xclip -o -selection clipboard 2>/dev/null; echo .)
  if [ -n "$window" ]; then xdotool key --window "$window" Return 2>/dev/null; else kill $pid 2>/dev/null; fi
  wait $pid; local status=$?
  if [ -n "$window" ] && [ "$status" = "$2" ] && [ "$got" = "$(printf %b "$3"; echo .)" ]; then
    passed=$((passed + 1))
  else
    failed=$((failed + 1)); echo "FAIL: $1: status $status, Clipboard: $got"
  fi
}

run "recombines the usage example" 0 'A\tB\nA\tC\nD\tE\nD\tF\n' 'A\tB\tC\r\n\r\nD\t\tE\tF\r\n'
# Usage errors, each leaving the Clipboard as it was: the run above ended, so no one owns it now.
run "no text on the Clipboard" 1 ''
run "only line breaks" 1 '\r\n\r\n' '\r\n\r\n'
run "a line with one piece" 1 'A\tB\r\nC\t\r\n' 'A\tB\r\nC\t\r\n'

echo "$passed passed, $failed failed"
[ "$failed" = 0 ]
