#!/bin/sh
# Stand-in for ExecWSPBuilder.bat, which runs WSPBuilder: it goes into Output and runs the builder
# that the program copied there, passing on the WSP name it was given, or none.
cd Output && exec sh WSPBuilder "$@"
