#!/bin/bash
setsid make run >/dev/null 2>&1 & pid=$!
trap 'kill -- -$pid; rm -f src/chunk.bin' EXIT
printf 0123456789 > src/chunk.bin
fail=0
check() {
  curl -s --retry 20 --retry-delay 1 --retry-connrefused -H 'Content-Type: text/xml' \
    -H 'SOAPAction: "http://tempuri.org/IDownloadFile/DownloadChunk"' http://127.0.0.1:8080/DownloadFile.svc \
    -d "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><DownloadChunk xmlns=\"http://tempuri.org/\"><Docurl>$1</Docurl><Offset>$2</Offset><BufferSize>4</BufferSize></DownloadChunk></s:Body></s:Envelope>" \
    | grep -q "$3" || { fail=1; echo "failed: $*"; }
}
check chunk.bin 3 ">$(printf 3456 | base64)<"
check chunk.bin 8 ">$(printf 89 | base64)<"
check missing.bin 0 'i:nil="true"'
check chunk.bin 11 'i:nil="true"'
check DownloadFile.svc.cs 0 'i:nil="true"'
[ $fail = 0 ] && echo passed
