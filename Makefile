dll = src/bin/DownloadFileInChunk.Web.dll
$(dll): src/*.cs stubs/*.cs
	mkdir -p src/bin
	mcs -t:library -out:$@ -r:System.Web -r:System.ServiceModel -r:System.ServiceModel.Activation $^
run: $(dll)
	fastcgi-mono-server4 /applications=/:$(CURDIR)/src /socket=tcp:127.0.0.1:9000 & nginx -p $(CURDIR) -c nginx.conf
test: $(dll)
	bash tests/test.sh
.PHONY: run test
